/*
 * Holds the player's health, energy, armor and currency, refills them on repeating timers, takes
 * damage through armor before health, and sells tiered upgrades. Start caches sibling components
 * and starts three repeating regeneration invokes. Each upgrade method checks the next tier's
 * price, spends it, and pushes that tier's value into a sibling component or a regeneration timer.
 * It then rewrites the level and price labels on the UI pane it is given. Each track's level
 * indexes a pair of cost and multiplier arrays where index 0 is the unbought state, so a track has
 * Cost.Length - 1 levels to buy.
 */
using UnityEngine;
using UnityEngine.UI;

public class User_Data : MonoBehaviour {

	public float Max_Health = 250.0f;
	public float Current_Health = 250.0f;
	public float Current_Energy = 100.0f;
	public float Max_Energy = 100.0f;
	public float Max_Armor = 100.0f;
	public float Current_Armor = 100.0f;
	public float Health_Regen = 1.0f;
	public float Energy_Regen = 2.0f;
	public float Armor_Regen = 0.1f;
	/// <summary>
	/// Spent by the upgrade methods; nothing in this class adds to it.
	/// </summary>
	public float Currency;

	/// <summary>
	/// Set by ghostFour from Ghost_Four_Multiplier; it starts at 1, the tier 0 value.
	/// </summary>
	[HideInInspector]
	public float Currency_Multiplier = 1.0f;
	[HideInInspector]
	public bool isCloaked;
	/// <summary>
	/// Filled from the same GameObject in Start. The upgrade methods and isBlended/isPhased use
	/// these without null checks, so they expect Start to have run and the components to exist.
	/// </summary>
	private Blend_Ability Blend_Script;
	private Cloak_Ability Cloak_Script;
	private Phase_Ability Phase_Script;
	private User_Fire Fire_Script;
	private Assassinate_Ability Assassinate_Script;
	private User_Movement Movement_Script;
	/// <summary>
	/// Rate times multiplier is the number of seconds between healthRegeneration calls, not the
	/// amount healed, so a multiplier below 1 heals more often.
	/// </summary>
	private float Health_Regen_Rate = 1.0f;
	private float Health_Regen_Multiplier = 1.0f;
	/// <summary>
	/// Works like the health pair: rate times multiplier gives the seconds between
	/// energyRegeneration calls.
	/// </summary>
	private float Energy_Regen_Rate = 1.0f;
	private float Energy_Regen_Multiplier = 1.0f;
	/// <summary>
	/// Snapshot of the unupgraded armor maximum, so soldierThree scales from a fixed base instead
	/// of compounding on its own result.
	/// </summary>
	private float Base_Armor_Max;

	private int Soldier_One_Level;
	/// <summary>
	/// Cost[i] is the price of reaching level i and Multiplier[i] is the value applied at level i.
	/// Index 0 is never charged because levels start at 0 and the first purchase reads index 1, and
	/// both arrays in a pair must be the same length.
	/// </summary>
	private float[] Soldier_One_Cost = new float[] {0.0f, 250.0f, 500.0f, 1000.0f, 2000.0f};
	private float[] Soldier_One_Multiplier = new float[] {1.0f, 1.25f, 1.5f, 1.75f, 2.0f};

	private int Soldier_Two_Level;
	private float[] Soldier_Two_Cost = new float[] {0.0f, 500.0f, 1000.0f, 2000.0f};
	/// <summary>
	/// Values below 1 go to Rate_Multiplier, which in User_Fire scales the tick interval of the
	/// shot cooldown, so 0.5 at tier 3 halves the time between shots.
	/// </summary>
	private float[] Soldier_Two_Multiplier = new float[] {1.0f, 0.85f, 0.7f, 0.5f};

	private int Soldier_Three_Level;
	private float[] Soldier_Three_Cost = new float[] {0.0f, 250.0f, 500.0f, 1000.0f, 2000.0f};
	private float[] Soldier_Three_Multiplier = new float[] {1.0f, 1.25f, 1.5f, 1.75f, 2.0f};

	private int Soldier_Four_Level;
	private float[] Soldier_Four_Cost = new float[] {0.0f, 500.0f, 1000.0f, 2000.0f};
	private float[] Soldier_Four_Multiplier = new float[] {1.0f, 0.85f, 0.7f, 0.5f};

	private int Assassin_One_Level;
	private float[] Assassin_One_Cost = new float[] {0.0f, 1000.0f, 2000.0f};
	private float[] Assassin_One_Multiplier = new float[] {1.0f, 1.5f, 2.0f};

	private int Assassin_Two_Level;
	private float[] Assassin_Two_Cost = new float[] {0.0f, 500.0f, 1000.0f, 2000.0f};
	private float[] Assassin_Two_Multiplier = new float[] {1.0f, 1.3f, 1.6f, 2.0f};

	private int Assassin_Three_Level;
	private float[] Assassin_Three_Cost = new float[] {0.0f, 250.0f, 500.0f, 1000.0f, 2000.0f};
	private float[] Assassin_Three_Multiplier = new float[] {1.0f, 1.25f, 1.5f, 1.75f, 2.0f};

	private int Assassin_Four_Level;
	private float[] Assassin_Four_Cost = new float[] {0.0f, 750.0f, 1500.0f, 3000.0f};
	private float[] Assassin_Four_Multiplier = new float[] {1.0f, 2.0f, 3.0f, 4.0f};

	private int Ghost_One_Level;						
	private float[] Ghost_One_Cost = new float[] {0.0f, 500.0f, 1000.0f, 2000.0f, 3000.0f};
	private float[] Ghost_One_Multiplier = new float[] {1.0f, 1.25f, 1.5f, 1.75f, 2.0f};

	private int Ghost_Two_Level;
	private float[] Ghost_Two_Cost = new float[] {0.0f, 250.0f, 500.0f, 1000.0f, 2000.0f};
	private float[] Ghost_Two_Multiplier = new float[] {1.0f, 0.9f, 0.75f, 0.6f, 0.5f};

	private int Ghost_Three_Level;
	private float[] Ghost_Three_Cost = new float[] {0.0f, 500.0f, 1000.0f, 2000.0f, 3000.0f};
	/// <summary>
	/// Starts at 0 and is used as a bounce count rather than a scale: tier 2 sets Bounces to 2.
	/// </summary>
	private float[] Ghost_Three_Multiplier = new float[] {0.0f, 1.0f, 2.0f, 3.0f, 4.0f};

	private int Ghost_Four_Level;						
	private float[] Ghost_Four_Cost = new float[] {0.0f, 500.0f, 1000.0f, 2000.0f, 3000.0f};
	private float[] Ghost_Four_Multiplier = new float[] {1.0f, 1.1f, 1.2f, 1.35f, 1.5f};

	// Use this for initialization
	void Start () {
		Blend_Script = gameObject.GetComponent<Blend_Ability>();
		Cloak_Script = gameObject.GetComponent<Cloak_Ability>();
		Phase_Script = gameObject.GetComponent<Phase_Ability>();
		Fire_Script = gameObject.GetComponent<User_Fire>();
		Assassinate_Script = gameObject.GetComponent<Assassinate_Ability>();
		Movement_Script = gameObject.GetComponent<User_Movement>();
		// Must be taken before any soldierThree purchase, or the base would already include an
		// upgrade.
		Base_Armor_Max = Max_Armor;
		// With a delay of 0 the first call happens at once, then once per interval; at the
		// defaults this is every 1 × 1 = 1 second.
		InvokeRepeating("healthRegeneration", 0.0f, (Health_Regen_Rate * Health_Regen_Multiplier));
		InvokeRepeating("energyRegeneration", 0.0f, (Energy_Regen_Rate * Energy_Regen_Multiplier));
		// The armor interval is fixed at 1 second; no upgrade restarts this invoke.
		InvokeRepeating("armorRegeneration", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Buys the next damage tier. Example: at level 0 with 300 currency, Cost[1] = 250 fits, so the
	/// level becomes 1, currency drops to 50, Damage_Multiplier becomes 1.25, the count reads "1/4"
	/// and the price reads "Cost: 500". If the check fails, nothing changes, not even the labels.
	/// </summary>
	public void soldierOne (GameObject Text_Pane) {
		// The level check comes first so that at the top level the short-circuit stops Cost[Level
		// + 1] from reading past the array.
		if((Soldier_One_Level < Soldier_One_Cost.Length - 1) && Currency >= Soldier_One_Cost[Soldier_One_Level + 1]) {
			Soldier_One_Level++;
			// The level is raised before charging, so this index is the tier just bought.
			Currency-=Soldier_One_Cost[Soldier_One_Level];
			Fire_Script.Damage_Multiplier = Soldier_One_Multiplier[Soldier_One_Level];
			// Looks children up by name, so the pane needs children called "Count Background" and
			// "Cost Background" with a Text under each.
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Soldier_One_Level.ToString() + "/" + (Soldier_One_Cost.Length - 1).ToString();
			if (Soldier_One_Level < Soldier_One_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Soldier_One_Cost[(Soldier_One_Level + 1)].ToString();
			}
			else {
				// At the top level there is no next tier to price, so the price label is cleared.
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	/// <summary>
	/// Same purchase pattern as soldierOne, applied to fire rate; the multipliers fall from 1 to
	/// 0.5 across three levels.
	/// </summary>
	public void soldierTwo (GameObject Text_Pane) {
		if((Soldier_Two_Level < Soldier_Two_Cost.Length - 1) && Currency >= Soldier_Two_Cost[Soldier_Two_Level + 1]) {
			Soldier_Two_Level++;
			Currency-=Soldier_Two_Cost[Soldier_Two_Level];
			Fire_Script.Rate_Multiplier = Soldier_Two_Multiplier[Soldier_Two_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Soldier_Two_Level.ToString() + "/" + (Soldier_Two_Cost.Length - 1).ToString();
			if (Soldier_Two_Level < Soldier_Two_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Soldier_Two_Cost[(Soldier_Two_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	/// <summary>
	/// Raises the armor cap; the existing note below traces how current armor follows it.
	/// </summary>
	public void soldierThree (GameObject Text_Pane) {
		if((Soldier_Three_Level < Soldier_Three_Cost.Length - 1) && Currency >= Soldier_Three_Cost[Soldier_Three_Level + 1]) {
			Soldier_Three_Level++;
			Currency-=Soldier_Three_Cost[Soldier_Three_Level];
			// The new maximum comes from the fixed base. Current armor gains the rise over the
			// last level's maximum, so at level 1 (125 max) 25 is added.
			Max_Armor = (Base_Armor_Max * Soldier_Three_Multiplier[Soldier_Three_Level]);
			Current_Armor += (Max_Armor - Base_Armor_Max * Soldier_Three_Multiplier[Soldier_Three_Level - 1]);
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Soldier_Three_Level.ToString() + "/" + (Soldier_Three_Cost.Length - 1).ToString();
			if (Soldier_Three_Level < Soldier_Three_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Soldier_Three_Cost[(Soldier_Three_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void soldierFour (GameObject Text_Pane) {
		if((Soldier_Four_Level < Soldier_Four_Cost.Length - 1) && Currency >= Soldier_Four_Cost[Soldier_Four_Level + 1]) {
			Soldier_Four_Level++;
			Currency-=Soldier_Four_Cost[Soldier_Four_Level];
			// InvokeRepeating keeps the interval it was started with, so the old invoke is
			// cancelled and restarted for the new multiplier to take effect. The restart's zero
			// delay also gives one immediate heal.
			Health_Regen_Multiplier = Soldier_Four_Multiplier[Soldier_Four_Level];
			CancelInvoke("healthRegeneration");
			InvokeRepeating("healthRegeneration", 0.0f, (Health_Regen_Rate * Health_Regen_Multiplier));
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Soldier_Four_Level.ToString() + "/" + (Soldier_Four_Cost.Length - 1).ToString();
			if (Soldier_Four_Level < Soldier_Four_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Soldier_Four_Cost[(Soldier_Four_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	/// <summary>
	/// Only two tiers here: reaching the top costs 1000 then 2000.
	/// </summary>
	public void assassinOne (GameObject Text_Pane) {
		if((Assassin_One_Level < Assassin_One_Cost.Length - 1) && Currency >= Assassin_One_Cost[Assassin_One_Level + 1]) {
			Assassin_One_Level++;
			Currency-=Assassin_One_Cost[Assassin_One_Level];
			Assassinate_Script.Distance_Multiplier = Assassin_One_Multiplier[Assassin_One_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Assassin_One_Level.ToString() + "/" + (Assassin_One_Cost.Length - 1).ToString();
			if (Assassin_One_Level < Assassin_One_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Assassin_One_Cost[(Assassin_One_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void assassinTwo (GameObject Text_Pane) {
		if((Assassin_Two_Level < Assassin_Two_Cost.Length - 1) && Currency >= Assassin_Two_Cost[Assassin_Two_Level + 1]) {
			Assassin_Two_Level++;
			Currency-=Assassin_Two_Cost[Assassin_Two_Level];
			// Sets the cloak's use-time scale to the tier value, rising to 2.0 at level 3.
			Cloak_Script.Use_Time_Multiplier = Assassin_Two_Multiplier[Assassin_Two_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Assassin_Two_Level.ToString() + "/" + (Assassin_Two_Cost.Length - 1).ToString();
			if (Assassin_Two_Level < Assassin_Two_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Assassin_Two_Cost[(Assassin_Two_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void assassinThree (GameObject Text_Pane) {
		if((Assassin_Three_Level < Assassin_Three_Cost.Length - 1) && Currency >= Assassin_Three_Cost[Assassin_Three_Level + 1]) {
			Assassin_Three_Level++;
			Currency-=Assassin_Three_Cost[Assassin_Three_Level];
			// Run_Multiplier scales the Shift speed cap in User_Movement: with Run_Speed 20, tier
			// 2 (1.5) caps each axis at 30.
			Movement_Script.Run_Multiplier = Assassin_Three_Multiplier[Assassin_Three_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Assassin_Three_Level.ToString() + "/" + (Assassin_Three_Cost.Length - 1).ToString();
			if (Assassin_Three_Level < Assassin_Three_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Assassin_Three_Cost[(Assassin_Three_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void assassinFour (GameObject Text_Pane) {
		if((Assassin_Four_Level < Assassin_Four_Cost.Length - 1) && Currency >= Assassin_Four_Cost[Assassin_Four_Level + 1]) {
			Assassin_Four_Level++;
			Currency-=Assassin_Four_Cost[Assassin_Four_Level];
			// Sets the assassinate damage scale, which reaches 4.0 at level 3.
			Assassinate_Script.Damage_Multiplier = Assassin_Four_Multiplier[Assassin_Four_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Assassin_Four_Level.ToString() + "/" + (Assassin_Four_Cost.Length - 1).ToString();
			if (Assassin_Four_Level < Assassin_Four_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Assassin_Four_Cost[(Assassin_Four_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void ghostOne (GameObject Text_Pane) {
		if((Ghost_One_Level < Ghost_One_Cost.Length - 1) && Currency >= Ghost_One_Cost[Ghost_One_Level + 1]) {
			Ghost_One_Level++;
			Currency-=Ghost_One_Cost[Ghost_One_Level];
			// Sets the phase use-time scale, up to 1.5 times at level 4.
			Phase_Script.Use_Time_Multiplier = Ghost_One_Multiplier[Ghost_One_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Ghost_One_Level.ToString() + "/" + (Ghost_One_Cost.Length - 1).ToString();
			if (Ghost_One_Level < Ghost_One_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Ghost_One_Cost[(Ghost_One_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void ghostTwo (GameObject Text_Pane) {
		if((Ghost_Two_Level < Ghost_Two_Cost.Length - 1) && Currency >= Ghost_Two_Cost[Ghost_Two_Level + 1]) {
			Ghost_Two_Level++;
			Currency-=Ghost_Two_Cost[Ghost_Two_Level];
			Energy_Regen_Multiplier = Ghost_Two_Multiplier[Ghost_Two_Level];
			// Same cancel-and-restart as soldierFour: at tier 4 the interval becomes 1 × 0.5, so
			// energy is added every half second.
			CancelInvoke("energyRegeneration");
			InvokeRepeating("energyRegeneration", 0.0f, Energy_Regen_Rate * Energy_Regen_Multiplier);
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Ghost_Two_Level.ToString() + "/" + (Ghost_Two_Cost.Length - 1).ToString();
			if (Ghost_Two_Level < Ghost_Two_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Ghost_Two_Cost[(Ghost_Two_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void ghostThree (GameObject Text_Pane) {
		if((Ghost_Three_Level < Ghost_Three_Cost.Length - 1) && Currency >= Ghost_Three_Cost[Ghost_Three_Level + 1]) {
			Ghost_Three_Level++;
			Currency-=Ghost_Three_Cost[Ghost_Three_Level];
			// Bounces is a float and receives whole counts from 1 to 4.
			Fire_Script.Bounces = Ghost_Three_Multiplier[Ghost_Three_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Ghost_Three_Level.ToString() + "/" + (Ghost_Three_Cost.Length - 1).ToString();
			if (Ghost_Three_Level < Ghost_Three_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Ghost_Three_Cost[(Ghost_Three_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	public void ghostFour (GameObject Text_Pane) {
		if((Ghost_Four_Level < Ghost_Four_Cost.Length - 1) && Currency >= Ghost_Four_Cost[Ghost_Four_Level + 1]) {
			Ghost_Four_Level++;
			Currency-=Ghost_Four_Cost[Ghost_Four_Level];
			// Stored for other code to read; none of the methods here use it.
			Currency_Multiplier = Ghost_Four_Multiplier[Ghost_Four_Level];
			Text_Pane.transform.FindChild("Count Background").GetComponentInChildren<Text>().text = Ghost_Four_Level.ToString() + "/" + (Ghost_Four_Cost.Length - 1).ToString();
			if (Ghost_Four_Level < Ghost_Four_Cost.Length - 1) {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "Cost: " + Ghost_Four_Cost[(Ghost_Four_Level + 1)].ToString();
			}
			else {
				Text_Pane.transform.FindChild("Cost Background").GetComponentInChildren<Text>().text = "";
			}
		}
	}

	/// <summary>
	/// Armor absorbs damage first and any excess goes to health. Example: armor 30, damage 50 takes
	/// the else branch, health loses 20 and armor becomes 0. Damage exactly equal to armor also
	/// takes the else branch, zeroing armor with no health loss. Health is not floored at zero
	/// here.
	/// </summary>
	public void damagePlayer (float Damage_Amount) {
		if(Damage_Amount < Current_Armor) {
			Current_Armor -= Damage_Amount;
		}
		else {
			Current_Health -= (Damage_Amount - Current_Armor);
			Current_Armor = 0.0f;
		}
	}

	public bool isBlended () {
		// Reads the flag from the component cached in Start.
		return Blend_Script.Blended;
	}

	public bool isPhased () {
		return Phase_Script.Phased;
	}

	/// <summary>
	/// Adds a fixed step while below the maximum and clamps only on a later call, so health can
	/// overshoot briefly: 249.5 plus 1 becomes 250.5, and the next call sets it to 250.
	/// </summary>
	private void healthRegeneration () {
		if(Current_Health < Max_Health) {
			Current_Health += Health_Regen;
		}
		else {
			Current_Health = Max_Health;
		}
	}

	/// <summary>
	/// Same step-then-clamp pattern as health, so energy can briefly rise above Max_Energy by up to
	/// one step.
	/// </summary>
	private void energyRegeneration () {
		if(Current_Energy < Max_Energy) {
			Current_Energy += Energy_Regen;
		}
		else {
			Current_Energy = Max_Energy;
		}
	}

	private void armorRegeneration () {
		// At 0.1 per one-second tick, empty armor takes 1000 ticks to refill 100. After
		// soldierThree raises Max_Armor, it keeps climbing toward the new maximum.
		if(Current_Armor < Max_Armor) {
			Current_Armor += Armor_Regen;
		}
		else {
			Current_Armor = Max_Armor;
		}
	}
}
