using UnityEngine;

public class Player_Death : MonoBehaviour
{
	private float Time_Left;
	public float Fade_Time = 2;

	private float Step_Time;

	private SpriteRenderer Rend;
	private User_Data Player_Data;
	

	// Use this for initialization
	void Start ()
	{
		Time_Left = Fade_Time;
		// Ten fade steps: Fade_Time 2 gives a step every 0.2 s.
		Step_Time = Fade_Time/10;

		Rend = gameObject.GetComponent<SpriteRenderer>();
		Player_Data = gameObject.GetComponent<User_Data>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//When your health reaches zero, the player will fade out and despawn
		if(Player_Data.Current_Health <= 0 && !IsInvoking("deathFade"))
		{
			PolygonCollider2D Player_Collider = gameObject.GetComponent<PolygonCollider2D>();
			// Collider is switched off at once so a dying player takes no more hits or pickups.
			Player_Collider.enabled = false;

			InvokeRepeating("deathFade",0,Step_Time);
		}
	}
	
	void deathFade()
	{
		if(Time_Left>0)
		{
			// Alpha drops from 1 by a tenth each step, and the object is destroyed once Time_Left
			// reaches 0.
			Rend.color = new Color(Rend.color.r,Rend.color.g,Rend.color.b,Time_Left/Fade_Time);
			Time_Left -= Step_Time;
		}
		else
		{
			CancelInvoke("deathFade");
			Destroy (gameObject);
		}
	}
}
