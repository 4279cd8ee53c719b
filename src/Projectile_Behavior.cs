using UnityEngine;

public class Projectile_Behavior : MonoBehaviour
{
	public float Damage;
	public AudioClip Hit_Sound;
	public float Bounces;
	public bool User_Fired;

	private Scene_Data Data;

	// Use this for initialization
	void Start ()
	{
		Data = GameObject.Find("Scene Controller").GetComponent<Scene_Data>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter2D(Collision2D hit)
	{
		GameObject Hit_Object = hit.gameObject;
		
		//If an enemy gets hit by the user's shot, it takes damage and the projectile is destroyed
		//If a wall is hit while bounces remain, the projectile bounces
		//Otherwise, the projectile hides, plays its hit sound, and self-destructs

		if(Hit_Object.layer == 11 && User_Fired)
		{
			NPC_Behavior Enemy = Hit_Object.GetComponent<NPC_Behavior>();
			Enemy.Hit_Points -= Damage;

			new Floating_Text("-"+Damage,Color.red, Hit_Object);

			Destroy (gameObject);
		}
		else if(((Hit_Object.layer == 15 ||Hit_Object.layer == 16) && Bounces>0))
		{
			Bounces--;
		}
		else
		{
			CircleCollider2D Body = gameObject.GetComponent<CircleCollider2D>();
			SpriteRenderer Rend = gameObject.GetComponent<SpriteRenderer>();
			AudioSource Audio = gameObject.GetComponent<AudioSource>();

			Body.enabled = false;
			Rend.enabled = false;

			Audio.PlayOneShot(Hit_Sound,Data.Effect_Volume);
			Destroy(gameObject,Hit_Sound.length);
		}

		//Cause damage to players if the projectile wasn't fired by the user
		if(Hit_Object.layer == 9 && !User_Fired)
		{
			User_Data Player = Hit_Object.GetComponent<User_Data>();
			
			Player.damagePlayer(Damage);

			new Floating_Text("-"+Damage,Color.red, Hit_Object);

			// Not at once: the hit sound started above plays to its end first.
			Destroy (gameObject,Hit_Sound.length);
		}
	}
}
