using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buys talent trees with currency and turns on the abilities of trees already bought.
/// </summary>
public class Talent_Cover : MonoBehaviour
{
	public GameObject User_Sprite;
	public Text Cost_Text;
	public GameObject Tree_Cover;
	public GameObject Tree_Pane;

	public float Base_Cost = 50;

	[HideInInspector]
	public User_Data Player_Data;

	private bool Assassin_Available;
	private bool Soldier_Available;
	private bool Ghost_Available;

	// Use this for initialization
	void Start ()
	{
		Player_Data = User_Sprite.GetComponent<User_Data>();

		//Set up cost text
		Cost_Text.text = "Cost: "+Base_Cost;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//These are to uncover talent trees once bought
	public void activateAssassinTree()
	{
		// The three tree purchases share Tree_Cover and Tree_Pane and one flat Base_Cost.
		if(Player_Data.Currency >= Base_Cost)
		{
			Tree_Cover.SetActive(false);
			Tree_Pane.SetActive(true);

			Player_Data.Currency-= Base_Cost;

			// Only this flag lets activateAssassin work; it starts false and lasts until the
			// object is gone.
			Assassin_Available = true;
		}
	}
	public void activateSoldierTree()
	{
		if(Player_Data.Currency >= Base_Cost)
		{
			Tree_Cover.SetActive(false);
			Tree_Pane.SetActive(true);
			
			Player_Data.Currency-= Base_Cost;
			
			Soldier_Available = true;
		}
	}
	public void activateGhostTree()
	{
		if(Player_Data.Currency >= Base_Cost)
		{
			Tree_Cover.SetActive(false);
			Tree_Pane.SetActive(true);
			
			Player_Data.Currency-= Base_Cost;

			Ghost_Available = true;
		}
	}

	//These enable the abilities of an unlocked talent tree
	public void activateSoldier()
	{
		if(Soldier_Available)
		{
			// Needs a Blend_Ability component on the player object.
			Player_Data.gameObject.GetComponent<Blend_Ability>().enabled = true;
		}
	}
	public void activateAssassin(GameObject Ability_Icon)
	{
		if(Assassin_Available)
		{
			// Both components must be on the player object or this throws.
			Player_Data.gameObject.GetComponent<Cloak_Ability>().enabled = true;
			Player_Data.gameObject.GetComponent<Assassinate_Ability>().enabled = true;

			Ability_Icon.SetActive(true);
		}
	}
	public void activateGhost(GameObject Ability_Icon)
	{
		if(Ghost_Available)
		{
			// Turns on the Phase_Ability read by Phase_Icon.
			Player_Data.gameObject.GetComponent<Phase_Ability>().enabled = true;

			Ability_Icon.SetActive(true);
		}
	}

	public void activateOverlord()
	{
		Player_Data.gameObject.GetComponent<Manipulate_Ability>().enabled = true;
	}

	//This is to make sure that if you open one panel, the other ones are closed.
	//If two control panels were open on the same sprite, it would control+overlap each other and that would just be bad
	public void activatePanel (GameObject Panel)
	{
		// Flips the panel's own active state only; other panels stay as they are.
		if(Panel.activeSelf)
		{
			Panel.SetActive(false);
		}
		else
		{
			Panel.SetActive(true);
		}
	}

}
