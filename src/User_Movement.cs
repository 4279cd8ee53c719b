using UnityEngine;

/// <summary>
/// Moves the player with forces in FixedUpdate, caps speed per axis by mode, and uses R to toggle
/// the door or switch in front of the player.
/// </summary>
public class User_Movement : MonoBehaviour {
	
	// Local Attributes
	public float Creep_Speed = 1.0f;
	public float Walk_Speed = 10.0f;
	public float Run_Speed = 20.0f;
	[HideInInspector] public float Move_Force = 25.0f;
	[HideInInspector] public float Run_Multiplier = 1.0f;
	public GameObject User_Sprite;
	public float Offset_Angle;
	[HideInInspector] public Rigidbody2D Body;
	private bool Use_Pressed;
	
	// Store the rigidbody component of the game object.
	void Start ( ){
		// Get the rigidbody component of the game object
		Body = User_Sprite.GetComponent<Rigidbody2D>();
	}
	
	// Character directional management
	void Update ( ) {
		
		// Cache the current velocity for our calculations.
		Vector2 velocity = Body.velocity;
		
		// If we don't have a Velocity, or we are shooting, do nothing.
		// Otherwise, calculate the direction we need to face and turn to accomodate any discrepancy in sprite starting angle.
		if ( velocity != Vector2.zero && !Input.GetMouseButton (0) && !Input.GetKey(KeyCode.Space) ){
			// Calculate the angle we need to face to go in the direction we are moving.
			float angle = Mathf.Atan2 (velocity.y, velocity.x) * Mathf.Rad2Deg + Offset_Angle;
			
			// Face in the calculated direction.
			User_Sprite.transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
		}
		
		// A press shows for one frame only, so it is kept here for the next physics step to use once.
		if ( Input.GetKeyDown (KeyCode.R) ){
			Use_Pressed = true;
		}
	}
	
	// Movement Force Calculations
	void FixedUpdate ( ){
		
		// Up, Down, Left, and Right - Directional Management
		// Arrow Keys
		if ( Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A) ){
			Body.AddForce(-Vector2.right * Move_Force);
		}
		if ( Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D) ){
			Body.AddForce(Vector2.right * Move_Force);
		}
		if ( Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.W) ){
			Body.AddForce(Vector2.up * Move_Force);
		}
		if ( Input.GetKey (KeyCode.DownArrow) || Input.GetKey (KeyCode.S) ){
			Body.AddForce(-Vector2.up * Move_Force);
		}
		
		
		// Friction - Stops the player from continuing to move along a directional axis after the directional key has been released
		if ( Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetKeyUp (KeyCode.A) ){
			// On release, velocity is zeroed only on that key's axis, so the other axis keeps its
			// speed.
			Body.velocity = new Vector2 (0, Body.velocity.y);
		}
		if ( Input.GetKeyUp (KeyCode.RightArrow) || Input.GetKeyUp (KeyCode.D) ){
			Body.velocity = new Vector2 (0, Body.velocity.y);
		}
		if ( Input.GetKeyUp (KeyCode.UpArrow) || Input.GetKeyUp (KeyCode.W) ){
			Body.velocity = new Vector2 (Body.velocity.x, 0);
		}
		if ( Input.GetKeyUp (KeyCode.DownArrow) || Input.GetKeyUp (KeyCode.S) ){
			Body.velocity = new Vector2 (Body.velocity.x, 0);
		}
		
		// Max Speed - Checks the player's currect speed on each axis and stops them from trooping beyond the max speed.
		// Also checks the directional key being pressed to determine what Max Speed can be applied (walk, run, or slow).
		if ( Input.GetKey (KeyCode.LeftShift)){
			// Shift takes priority over Z. Only the run cap is scaled by the upgrade multiplier.
			if (Mathf.Abs (Body.velocity.x) > Run_Speed * Run_Multiplier){
				Body.velocity = new Vector2 (Mathf.Sign(Body.velocity.x) * (Run_Speed * Run_Multiplier), Body.velocity.y);
			}
			if (Mathf.Abs (Body.velocity.y) > Run_Speed *Run_Multiplier){
				Body.velocity = new Vector2 (Body.velocity.x, Mathf.Sign(Body.velocity.y) * (Run_Speed * Run_Multiplier));
			}
		}
		
		else if ( Input.GetKey (KeyCode.Z)){
			if (Mathf.Abs (Body.velocity.x) > Creep_Speed){
				Body.velocity = new Vector2 (Mathf.Sign(Body.velocity.x) * Creep_Speed, Body.velocity.y);
			}
			if (Mathf.Abs (Body.velocity.y) > Creep_Speed){
				Body.velocity = new Vector2 (Body.velocity.x, Mathf.Sign(Body.velocity.y) * Creep_Speed);
			}
		}
		
		else{
			if (Mathf.Abs (Body.velocity.x) > Walk_Speed){
				Body.velocity = new Vector2 (Mathf.Sign(Body.velocity.x) * Walk_Speed, Body.velocity.y);
			}
			if (Mathf.Abs (Body.velocity.y) > Walk_Speed){
				Body.velocity = new Vector2 (Body.velocity.x, Mathf.Sign(Body.velocity.y) * Walk_Speed);
			}
		}
		
		// Hard-Stop - Stops the player from gliding after frictional forces are applied, non-stop gliding creates bugs with reverse directional changes.
		if ( !Input.GetKey (KeyCode.LeftArrow) && !Input.GetKey (KeyCode.RightArrow) && !Input.GetKey (KeyCode.UpArrow) && !Input.GetKey (KeyCode.DownArrow) 
		    && !Input.GetKey (KeyCode.A) && !Input.GetKey (KeyCode.D) && !Input.GetKey (KeyCode.W) && !Input.GetKey (KeyCode.S)){
			// With no direction key held, the body stops dead on every physics step, whatever
			// forces act on it.
			Body.velocity = Vector2.zero;
		}
		
		
		RaycastHit2D Raycast;
		Door_Behavior door;
		Switch_Behavior toggle;
		
		if ( Use_Pressed ){
			Use_Pressed = false;
			// Raycast forward from the characters current position to the specified distance, looking only for doors and switches.
			Raycast = Physics2D.Raycast(User_Sprite.transform.position, -User_Sprite.transform.up, 4.0f, (1 << 17) | (1 << 18) | (1 << 19));
			// Check to see if the ray has hit anything.
			if ( Raycast.collider != null ){
				
					// Check to see if the collider is a door, and open or close it unless it is locked.
					if ( Raycast.collider.gameObject.layer == 17 || Raycast.collider.gameObject.layer == 18 ){
						door = Raycast.collider.GetComponent<Door_Behavior>();
						
						// A locked door is left unchanged in either state.
						if ( !door.Locked && !door.Open ){
							door.Open = true;
						}
						else if ( !door.Locked && door.Open ){
							door.Open = false;
						}
					}
					// Otherwise, if the collider is a switch, flip it.
					else if ( Raycast.collider.gameObject.layer == 19 ){
						toggle = Raycast.collider.GetComponent<Switch_Behavior>();
						toggle.On = !toggle.On;
					}
			}
		}
	}
}
