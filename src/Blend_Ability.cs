using UnityEngine;

/// <summary>
/// Soldier talent: while enabled, the player blends in and is tinted whenever it stands still.
/// </summary>
public class Blend_Ability : MonoBehaviour
{
	public Color Tint = new Color(0.5f,0.5f,0.5f,0.5f);

	[HideInInspector]
	public bool Blended;

	private Rigidbody2D Body;
	private SpriteRenderer User_Renderer;

	// Use this for initialization
	void Start ()
	{
		Body = gameObject.GetComponent<Rigidbody2D>();
		User_Renderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Standing still blends in; moving again shows the player as normal
		if(Body.velocity == Vector2.zero)
		{
			User_Renderer.color = Tint;
			Blended = true;
		}
		else if(Blended)
		{
			User_Renderer.color = Color.white;
			Blended = false;
		}
	}
}
