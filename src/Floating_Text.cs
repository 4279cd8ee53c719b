using UnityEngine;

/// <summary>
/// Plain class whose constructor shows a short-lived text at the target that rises and is gone
/// after a second; the instance itself is not kept.
/// </summary>
public class Floating_Text
{
	public Floating_Text(string Message, Color Tint, GameObject Target)
	{
		GameObject Label = new GameObject("Floating Text");
		Label.transform.position = Target.transform.position;

		TextMesh Words = Label.AddComponent<TextMesh>();
		Words.text = Message;
		Words.color = Tint;

		// No collider, so it rises through everything.
		Rigidbody2D Body = Label.AddComponent<Rigidbody2D>();
		Body.gravityScale = 0;
		Body.velocity = Vector2.up;

		Object.Destroy(Label, 1.0f);
	}
}
