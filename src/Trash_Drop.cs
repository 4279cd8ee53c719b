using UnityEngine;

/// <summary>
/// Rolls its scrap once at start and drops it when a projectile hits it.
/// </summary>
public class Trash_Drop : MonoBehaviour
{
	//Public values for configuring range of scrap received
	public int Minimum_Drop = 5;
	public int Maximum_Drop = 100;

	//Cached to store spawned scrap amount
	private int Drop_Amount;

	// Use this for initialization
	void Start ()
	{
		//Get different ranges for probability boosts
		int Range_One = Minimum_Drop;
		// Bands at 2/5, 3/5 and 4/5 of Maximum_Drop; with 100 these are 40, 60, 80.
		int Range_Two =( Maximum_Drop*2)/5;
		int Range_Three = (Maximum_Drop*3)/5;
		int Range_Four = (Maximum_Drop*4)/5;
		int Range_Five = Maximum_Drop;

		//Roll and assign the drop amount in the cached drop amount variable
		int Chance = Random.Range(1,100);
		
		//Low drops
		if(Chance >0 && Chance <=10)
		{
			// Top values are left out too: with Minimum_Drop 5 the low roll is 1 to 4.
			Drop_Amount = Random.Range(1,Range_One);
		}
		else if(Chance >10 && Chance <=25)
		{	
			// If Minimum_Drop is above 2/5 of the maximum the range runs backwards.
			Drop_Amount = Random.Range(Range_One,Range_Two);
		}
		else if(Chance >25 && Chance <=75)
		{
			Drop_Amount = Random.Range(Range_Two,Range_Three);		
		}
		else if(Chance >75 && Chance <=90)
		{
			Drop_Amount = Random.Range(Range_Three,Range_Four);
		}
		else if(Chance >90 && Chance <=100)
		{
			Drop_Amount = Random.Range(Range_Four,Range_Five);
		}
	}

	void OnCollisionEnter2D(Collision2D hit)
	{
		GameObject Hit_Object = hit.gameObject;
		
		//If a projectile hits this thing, it drops its scrap and breaks

		if(Hit_Object.layer == 10)
		{
			// A zero amount spawns no scrap, but the object still breaks.
			if(Drop_Amount>0)
			{
				new Scrap(Drop_Amount,gameObject);
			}
			
			Destroy (gameObject);
		}
	}
}
