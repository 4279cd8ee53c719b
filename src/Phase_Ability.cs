using UnityEngine;

/// <summary>
/// Lets the player pass through walls for a while by moving User_Sprite to layer 8, then forces a
/// recharge.
/// </summary>
public class Phase_Ability : MonoBehaviour
{
	public GameObject User_Sprite;

	public Color Tint;

	[HideInInspector]
	public bool Phased;

	private float Phase_Left;
	[HideInInspector]
	public float Refill_Time;
	[HideInInspector]
	public float Use_Time_Multiplier = 1;

	public float Active_Time = 5;
	public float Recharge_Time = 15;
	public float Energy_Cost = 20;

	private SpriteRenderer User_Renderer;
	private User_Data Player_Data;

	// Use this for initialization
	void Start ()
	{
		User_Renderer = User_Sprite.GetComponent<SpriteRenderer>();
		Player_Data = gameObject.GetComponent<User_Data>();

		Phase_Left = Active_Time * Use_Time_Multiplier;
		Refill_Time = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Press the 'V' key to phase through walls. Can only use if not phased or recharging.
		if(Input.GetKeyUp(KeyCode.V) && !Phased && !IsInvoking("decreaseRecharge") && Player_Data.Current_Energy >= Energy_Cost)
		{
			Player_Data.Current_Energy -= Energy_Cost;

			User_Renderer.color = Tint;
			User_Sprite.layer = 8;

			// Counts Phase_Left down once a second, starting one second after the key press.
			InvokeRepeating("decreaseTime",1,1);

			Phased = true;
		}

		//When the Phased timer expires, change User_Sprite back to normal and start refilling the phase timer.
		if(Phase_Left <=0)
		{
			User_Renderer.color = Color.white;
			User_Sprite.layer = 9;

			Refill_Time = Recharge_Time;
			InvokeRepeating("decreaseRecharge",1,1);
			CancelInvoke("decreaseTime");

			Phased = false;

			Phase_Left = Active_Time * Use_Time_Multiplier;
		}

		//Cancel the refill process when timer hits 0
		if(Refill_Time <=0)
		{
			CancelInvoke("decreaseRecharge");
		}
	}

	void decreaseTime()
	{
		Phase_Left--;
	}

	void decreaseRecharge()
	{
		Refill_Time--;
	}
}
