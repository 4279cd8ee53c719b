/*
 * Builds a standalone layer-10 shot object and keeps no state of its own; the spawned
 * Projectile_Behavior holds damage, hit sound, bounce count and owner flag.
 */
using UnityEngine;

public class Projectile
{
	public Projectile(GameObject Origin, Sprite Picture, Vector2 Pulse, float Attack, AudioClip Hit_Noise, float Bounces, bool User_Fired)
	{
		// Bounciness 1 and zero friction keep the shot's speed on each wall bounce.
		PhysicsMaterial2D Perfect_Bounce = new PhysicsMaterial2D();
		Perfect_Bounce.bounciness = 1;
		Perfect_Bounce.friction = 0;
		
		//Create a laser bolt
		GameObject Fire = new GameObject("Projectile");
		SpriteRenderer Image = Fire.AddComponent<SpriteRenderer>();
		Rigidbody2D Body = Fire.AddComponent<Rigidbody2D>();
		CircleCollider2D Hull = Fire.AddComponent<CircleCollider2D>();
		AudioSource Sound = Fire.AddComponent<AudioSource>();
		Projectile_Behavior Script = Fire.AddComponent<Projectile_Behavior>();
		
		Fire.layer = 10;
		Fire.transform.localScale = Origin.transform.localScale;
		// Starts 2.5 units along -up, the facing Manipulate_Fire fires along, so the shot begins
		// ahead of the shooter.
		Fire.transform.position = Origin.transform.position + -Origin.transform.up * 2.5f;
		
		Image.sprite = Picture;
		Body.gravityScale = 0;
		Body.AddForce(Pulse,ForceMode2D.Impulse);
		
		Hull.radius= .35f;

		Script.Damage = Attack;
		Script.Hit_Sound = Hit_Noise;
		Script.Bounces = Bounces;
		Script.User_Fired = User_Fired;
		
		Hull.sharedMaterial = Perfect_Bounce;
	}
}
