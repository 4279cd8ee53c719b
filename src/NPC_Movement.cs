using UnityEngine;

/// <summary>
/// Random wandering confined to a circle of DistanceAllowedFromStartPosition around the spawn
/// point.
/// </summary>
public class NPC_Movement : MonoBehaviour
{
	public GameObject NPC_Sprite;
	public Rigidbody2D Body;

	public float WalkSpeed = 2.0F;
	public float RunSpeed = 6.0F;
	public float SpeedMultiplier = 1;
	public float MovementInterval = 2;

	public float DistanceAllowedFromStartPosition = 4;
    Vector2 StartPosition = new Vector2();

	private float MoveTime;
	
	private int Mover;
	private int Facer;

	private System.Random RNG = new System.Random();
	/// <summary>
	/// Static, so one flag pauses every NPC at once.
	/// </summary>
	public static bool paused;
	// Use this for initialization
	void Start ()
	{
		// Taken once in Start; the wander circle never follows the NPC.
		StartPosition.x = NPC_Sprite.transform.position.x;
		StartPosition.y = NPC_Sprite.transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!paused)
		{
			float Move = WalkSpeed;
			Vector2 MoveLeft = new Vector2(-Move,0);
			Vector2 MoveRight = new Vector2(Move,0);
			Vector2 MoveUp = new Vector2(0,Move);
			Vector2 MoveDown = new Vector2(0,-Move);

			Vector2 Stop = Vector2.zero;

			//Check for going beyond the allowed wandering distance, and if so, prioritize returning
			if((Vector2.Distance(StartPosition,new Vector2(NPC_Sprite.transform.position.x+.1f,NPC_Sprite.transform.position.y+.1f)))>DistanceAllowedFromStartPosition || (Vector2.Distance(StartPosition,new Vector2(NPC_Sprite.transform.position.x-.1f,NPC_Sprite.transform.position.y-.1f)))>DistanceAllowedFromStartPosition)
			{
				//Makes NPCs "stiffer" when outside their wander boundary
				NPC_Sprite.GetComponent<Rigidbody2D>().mass = 10000f;
				// Rerolls only among the four directions (0-3), so an NPC outside its circle never
				// picks a stop value.
				Mover = RNG.Next(0,4);
			}
			else
			{
                NPC_Sprite.GetComponent<Rigidbody2D>().mass = 1;
			}
			// Outside the circle, a step is allowed when it brings the NPC closer to its start.
			float Allowed = Mathf.Max(DistanceAllowedFromStartPosition, Vector2.Distance(StartPosition, NPC_Sprite.transform.position));

			//Reset time
			if(MoveTime > 10 * MovementInterval)
			{
				// Keeps MoveTime from growing without bound; 10 * interval is itself a multiple of
				// the interval, so resetting to 0 does not skip a reroll.
				MoveTime = 0;
			}

			//Use time to create movement intervals. If a player changes the object's time, it will give a boost/nerf movement
			if(MoveTime %MovementInterval == 0)
			{
				// Values 4 and 5 mean stop, giving a 2 in 6 chance of standing still.
				Mover = RNG.Next(0,6);
				Facer = RNG.Next(0,4);
			}
			MoveTime++;

			//The NPC will not change velocity if they do not meet the distance criteria, which is defined as n<Allowed
			//The NPC will not change y value if moving left, or x value if moving up. This is to prevent unintended diagonal movement.
			if(Mover ==1)
			{
				// Moves only if a step of 0.2 would land inside the circle, or closer to the start
				// when outside it; otherwise the old velocity is kept.
				if((Vector2.Distance(StartPosition,new Vector2(NPC_Sprite.transform.position.x-.2f,NPC_Sprite.transform.position.y)))<Allowed)
				{
					MoveLeft.y = Body.velocity.y;
					Body.velocity = MoveLeft;
				}
			}
			if(Mover ==3)
			{
				if((Vector2.Distance(StartPosition,new Vector2(NPC_Sprite.transform.position.x+.2f,NPC_Sprite.transform.position.y)))<Allowed)
				{
					MoveRight.y = Body.velocity.y;
					Body.velocity = MoveRight;
				}
			}
			if(Mover ==2)
			{
				if((Vector2.Distance(StartPosition,new Vector2(NPC_Sprite.transform.position.x,NPC_Sprite.transform.position.y+.2f)))<Allowed)
				{
					MoveUp.x = Body.velocity.x;
					Body.velocity = MoveUp;
				}
			}
			if(Mover ==0)
			{
				if((Vector2.Distance(StartPosition,new Vector2(NPC_Sprite.transform.position.x,NPC_Sprite.transform.position.y-.2f)))<Allowed)
				{
					MoveDown.x = Body.velocity.x;
					Body.velocity = MoveDown;
				}
			}

			//Note that the variable "Mover" is set to be greater than or equal to 4 if the NPC should not move in its designated direction
			//This is used to make the NPC stop

			//If the new mover value is greater than or equal to 4, then the NPC stops in the direction specified by the facer value
			if(Mover >=4)
			{
				// Facer 0 and 1 keep vertical speed, 2 and 3 keep horizontal; the other axis is
				// zeroed.
				if(Facer ==0)
				{
					Stop.y=Body.velocity.y;
					Body.velocity = Stop;
				}
				if(Facer ==1)
				{
					Stop.y=Body.velocity.y;
					Body.velocity = Stop;
				}
				if(Facer ==2)
				{
					Stop.x=Body.velocity.x;
					Body.velocity = Stop;
				}
				if(Facer ==3)
				{
					Stop.x=Body.velocity.x;
					Body.velocity = Stop;
				}
			}
		}
	}
}
