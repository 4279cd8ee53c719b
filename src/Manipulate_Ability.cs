using UnityEngine;

/// <summary>
/// Moves player control onto an enemy: the player's own fire and movement are switched off and the
/// enemy gets its own copies.
/// </summary>
public class Manipulate_Ability : MonoBehaviour
{
	[HideInInspector]
	public bool Manipulating;

	[HideInInspector]
	public GameObject Focus;

	public float Energy_Cost = 20;

	private User_Fire Player_Fire;
	private User_Movement Player_Movement;

	// Use this for initialization
	void Start ()
	{
		Player_Fire = gameObject.GetComponent<User_Fire>();
		Player_Movement = gameObject.GetComponent<User_Movement>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Press the 'Q' key to overtake control of an enemy data doll within range
		if(Input.GetKeyUp(KeyCode.Q) && !Manipulating)
		{
			//Find any nearby enemies
			Collider2D Target = Physics2D.OverlapCircle(gameObject.transform.position,50,1<<11);

			// OverlapCircle returns null when nothing on layer 11 lies within radius 50, so Q does
			// nothing then.
			if(Target)
			{
				//Pass control
				Focus = Target.gameObject;
				Player_Fire.enabled = false;
				Player_Movement.enabled = false;
				// Kinematic keeps the idle player body from being pushed around while control is
				// elsewhere.
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;

				//Configure Movement/Fire of target
				Manipulate_Fire Focus_Fire = Focus.AddComponent<Manipulate_Fire>();

				Focus_Fire.Fire_Clip = Player_Fire.Fire_Clip;
				Focus_Fire.Hit_Clip = Player_Fire.Hit_Clip;
				Focus_Fire.User_Sprite = Focus;
				Focus_Fire.Projectile = Player_Fire.Projectile;

				User_Movement Focus_Move = Focus.AddComponent<User_Movement>();

				Focus_Move.User_Sprite = Focus;
				// Offset_Angle 90 is handed to the added User_Movement for the target's sprite.
				Focus_Move.Offset_Angle = 90;
				Focus.GetComponent<Rigidbody2D>().isKinematic = false;
				Focus.GetComponent<NPC_Movement>().enabled = false;

				//Notate and refocus camera
				Focus.GetComponent<SpriteRenderer>().color = Color.yellow;
				Camera.main.gameObject.GetComponent<Camera_Follow>().User_Sprite = Focus;

				// Blocks a second takeover until focusPlayer clears Manipulating.
				Manipulating = true;
			}
		}
	}

	//Return control to player
	public void focusPlayer()
	{
		Player_Fire.enabled = true;
		Player_Movement.enabled = true;
		gameObject.GetComponent<Rigidbody2D>().isKinematic = false;

		// Camera goes back to the player before Focus is dropped.
		Camera.main.gameObject.GetComponent<Camera_Follow>().User_Sprite = gameObject;

		Manipulating = false;
		Destroy(Focus.GetComponent<Manipulate_Fire>());
		Destroy(Focus.GetComponent<User_Movement>());
		Focus.GetComponent<NPC_Movement>().enabled = true;
		Focus = null;
	}
}
