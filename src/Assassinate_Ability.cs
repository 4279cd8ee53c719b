using UnityEngine;

/// <summary>
/// Assassin talent: strikes an enemy within reach of the player for a heavy blow.
/// </summary>
public class Assassinate_Ability : MonoBehaviour
{
	public float Distance = 3;
	public float Damage = 50;
	public float Energy_Cost = 10;

	[HideInInspector]
	public float Distance_Multiplier = 1;
	[HideInInspector]
	public float Damage_Multiplier = 1;

	private User_Data Player_Data;

	// Use this for initialization
	void Start ()
	{
		Player_Data = gameObject.GetComponent<User_Data>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Press the 'F' key to strike an enemy within reach
		if(Input.GetKeyUp(KeyCode.F) && Player_Data.Current_Energy >= Energy_Cost)
		{
			Collider2D Target = Physics2D.OverlapCircle(gameObject.transform.position,Distance * Distance_Multiplier,1<<11);

			if(Target)
			{
				Player_Data.Current_Energy -= Energy_Cost;

				Target.GetComponent<NPC_Behavior>().Hit_Points -= Damage * Damage_Multiplier;

				new Floating_Text("-"+(Damage * Damage_Multiplier),Color.red, Target.gameObject);
			}
		}
	}
}
