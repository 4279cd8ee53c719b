using UnityEngine;

/// <summary>
/// Turns the player to face the mouse while fire is held, and fires a projectile when the cooldown
/// is done and energy allows.
/// </summary>
public class User_Fire : MonoBehaviour
{
	public float Speed = 20.0f;
	public float Damage = 20.0f;
	public float Rate_Of_Fire = 2.0f;
	public float Energy_Cost = 2.0f;
	[HideInInspector]
	public float Damage_Multiplier = 1.0f;
	[HideInInspector]
	public float Rate_Multiplier = 1.0f;
	[HideInInspector]
	public float Fire_Time;
	public GameObject User_Sprite;
	public Sprite Projectile;
	public AudioClip Fire_Clip;
	public AudioClip Hit_Clip;
	private AudioSource Source;
	private Scene_Data Data;
	private User_Data Player_Data;
	private float Repeat_Time;
	[HideInInspector]
	public float Bounces;
	
	// Vector3 to store the mouse's current position on the screen
	private Vector3 Mouse_Spot;
	
	// Vector3 to store the player's current position, transformed to work with this script
	private Vector3 Object_Spot;
	
	// The direction to face, specified in degrees
	private float Face_Angle;
	
	// Meant to account for difference in sprite starting angle, currently hard-set to adjust from the default placement.
	private float Offset_Angle = 90.0f;
	
	void Start ( )
	{
		Data = GameObject.Find("Scene Controller").GetComponent<Scene_Data>();
		Source = gameObject.GetComponent<AudioSource>();
		Player_Data = gameObject.GetComponent<User_Data>();
		// Rate_Of_Fire becomes a cooldown counted in ticks: 10 / 2 = 5. This overwrites the
		// inspector value, so Start must run exactly once.
		Rate_Of_Fire = 10.0f * (1.0f / Rate_Of_Fire);
		// Each tick lasts 0.1 s before Rate_Multiplier, so a cooldown of 5 ticks is 0.5 s at the
		// base rate.
		Repeat_Time = 0.1f;
	}
	
	void Update ( )
	{
		if ( Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space) )
		{
			Mouse_Spot = Input.mousePosition;
			
			// Arbitrary z coordinate setting to make our calculations work
			Mouse_Spot.z = 10.0f;
			
			// Store the player's current position after transforming it
			Object_Spot = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			
			// Calculate the offset of the player's position relative to the mouse
			Mouse_Spot.x = Mouse_Spot.x - Object_Spot.x;
			Mouse_Spot.y = Mouse_Spot.y - Object_Spot.y;
			
			// Calculate the appropriate angle to face the mouse
			Face_Angle = Mathf.Atan2(Mouse_Spot.y, Mouse_Spot.x) * Mathf.Rad2Deg;
			
			// Face the player toward the mouse, and adjust for different starting angles
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Face_Angle + Offset_Angle));
			// Firing needs both a finished cooldown and enough energy. Energy is spent before the
			// projectile is created.
			if (Fire_Time <= 0.0f && Player_Data.Current_Energy >= Energy_Cost) {
				Player_Data.Current_Energy -= Energy_Cost;
				// The direction is the sprite's negative up vector, which matches the 90 degree
				// offset used when turning toward the mouse.
				new Projectile(User_Sprite, this.Projectile, -User_Sprite.transform.up * Speed, Damage * Damage_Multiplier, Hit_Clip, Bounces, true);
				Source.PlayOneShot(Fire_Clip, Data.Effect_Volume);
				// The cooldown is reset and the countdown started only on a shot, so the tick
				// invoke runs only while a cooldown is pending. The first tick comes one tick later.
				Fire_Time = Rate_Of_Fire;
				InvokeRepeating("decreaseFireTime", Repeat_Time * Rate_Multiplier, Repeat_Time * Rate_Multiplier);
			}
		}
	}
	/// <summary>
	/// Each tick takes one off the cooldown and stops its own repeat when the cooldown reaches
	/// zero.
	/// </summary>
	private void decreaseFireTime () {
		Fire_Time--;
		if(Fire_Time <= 0.0f) {
			CancelInvoke("decreaseFireTime");
		}
	}
}
