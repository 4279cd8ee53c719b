using UnityEngine;

public class NPC_Behavior : MonoBehaviour
{
	public AudioClip Hit_Sound;
	
	private Scene_Data Data;

	[HideInInspector]
	public float Max_Health;
	
	public float Hit_Points = 100;

	// Use this for initialization
	void Start ()
	{
		Max_Health = Hit_Points;
		Data = GameObject.Find("Scene Controller").GetComponent<Scene_Data>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//An enemy out of hit points is taken off the enemy count and destroyed
		if(Hit_Points <= 0)
		{
			GameObject.FindObjectOfType<Win_Or_Lose>().Enemy_Count--;
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Plays the hit sound for any collision with layer 10, the layer Projectile gives its bolts;
	/// health is lowered in Projectile_Behavior.
	/// </summary>
	void OnCollisionEnter2D(Collision2D hit)
	{
		GameObject Hit_Object = hit.gameObject;

		if(Hit_Object.layer==10)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(Hit_Sound,Data.Effect_Volume);
		}
	}
}
