using UnityEngine;

/// <summary>
/// Firing component added at runtime to a taken-over enemy, fed clips and sprite by
/// Manipulate_Ability.
/// </summary>
public class Manipulate_Fire : MonoBehaviour
{
	public GameObject User_Sprite;
	public Sprite Projectile;
	public AudioClip Fire_Clip;
	public AudioClip Hit_Clip;

	[HideInInspector]
	public float Fire_Time;
	[HideInInspector]
	public float Bounces;
	[HideInInspector]
	public float Damage_Multiplier=1;
	[HideInInspector]
	public float Rate_Multiplier=1;

	public float Speed = 20;
	public float Damage = 20;
	public float Rate_Of_Fire = 2;
	public float Energy_Cost = 2;

	private float Repeat_Time;

	private AudioSource Source;

	private Scene_Data Data;

	// Use this for initialization
	void Start ()
	{
		Data = GameObject.Find("Scene Controller").GetComponent<Scene_Data>();
		Source = gameObject.GetComponent<AudioSource>();

		// Turns shots per unit into ticks between shots, e.g. rate 2 gives 10 * 0.5 = 5 ticks.
		Rate_Of_Fire = 10 * (1/Rate_Of_Fire);
		Repeat_Time = 0.1f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Press and hold space bar to shoot
		if(Input.GetKey(KeyCode.Space) && Fire_Time<= 0)
		{
			// Fires along the sprite's negative up axis, matching the spawn offset in Projectile.
			new Projectile(User_Sprite,Projectile,-User_Sprite.transform.up * Speed,Damage * Damage_Multiplier, Hit_Clip,Bounces,false);
			Source.PlayOneShot(Fire_Clip,Data.Effect_Volume);
			Fire_Time = Rate_Of_Fire;

			// Each tick removes one from Fire_Time; with 5 ticks and 0.1 s spacing, the first one
			// tick after the shot, the next shot comes after 0.5 s, scaled by Rate_Multiplier.
			InvokeRepeating("decreaseFireTime",Repeat_Time * Rate_Multiplier,Repeat_Time * Rate_Multiplier);
		}
	}

	void decreaseFireTime()
	{
		Fire_Time--;

		if(Fire_Time <= 0)
		{
			CancelInvoke("decreaseFireTime");
		}
	}
}
