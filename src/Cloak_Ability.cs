using UnityEngine;

/// <summary>
/// Assassin talent: makes the player see-through and cloaked for a while, then forces a recharge.
/// User_Data holds the isCloaked flag.
/// </summary>
public class Cloak_Ability : MonoBehaviour
{
	private float Cloak_Left;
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
		User_Renderer = gameObject.GetComponent<SpriteRenderer>();
		Player_Data = gameObject.GetComponent<User_Data>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Press the 'C' key to cloak. Can only use if not cloaked or recharging.
		if(Input.GetKeyUp(KeyCode.C) && !Player_Data.isCloaked && !IsInvoking("decreaseRecharge") && Player_Data.Current_Energy >= Energy_Cost)
		{
			Player_Data.Current_Energy -= Energy_Cost;

			User_Renderer.color = new Color(1,1,1,0.3f);
			Cloak_Left = Active_Time * Use_Time_Multiplier;
			InvokeRepeating("decreaseTime",1,1);

			Player_Data.isCloaked = true;
		}

		//When the cloak runs out, show the player again and start the recharge.
		if(Player_Data.isCloaked && Cloak_Left <=0)
		{
			User_Renderer.color = Color.white;

			Refill_Time = Recharge_Time;
			InvokeRepeating("decreaseRecharge",1,1);
			CancelInvoke("decreaseTime");

			Player_Data.isCloaked = false;
		}

		//Cancel the refill process when timer hits 0
		if(Refill_Time <=0)
		{
			CancelInvoke("decreaseRecharge");
		}
	}

	void decreaseTime()
	{
		Cloak_Left--;
	}

	void decreaseRecharge()
	{
		Refill_Time--;
	}
}
