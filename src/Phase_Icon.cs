/*
 * Moves this UI bar sideways to show the phase recharge: it sits at its start x when Refill_Time
 * is zero and shifts right as Refill_Time grows toward Recharge_Time.
 */
using UnityEngine;

public class Phase_Icon : MonoBehaviour
{
	public GameObject User_Sprite;
	public Canvas Canvas_UI;

	private Phase_Ability Phase_Data;

	private RectTransform Bar;
	private float Bar_Y;
	private float Bar_Max_X;
	private float Bar_Min_X;

	// Use this for initialization
	void Start ()
	{
		Bar = gameObject.GetComponent<RectTransform>();
		Phase_Data = User_Sprite.GetComponent<Phase_Ability>();

		Bar_Y = Bar.position.y;
		Bar_Max_X = Bar.position.x + (Bar.rect.width*Canvas_UI.scaleFactor);
		Bar_Min_X = Bar.position.x;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With a start x of 50 and a span of 200, Refill_Time 15 of 15 gives 250, and 0 gives 50.
		float Bar_X = ((((Phase_Data.Refill_Time) * (Bar_Max_X - Bar_Min_X))/Phase_Data.Recharge_Time) + Bar_Min_X);
		Bar.position = new Vector2(Bar_X,Bar_Y);
	}
}
