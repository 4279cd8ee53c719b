using UnityEngine;

public class Scrap_Behavior : MonoBehaviour
{
	public float Amount;

	void OnCollisionEnter2D(Collision2D hit)
	{
		GameObject Hit_Object = hit.gameObject;
		
		//If the player picks this up, the player gains the scrap amount
		
		if(Hit_Object.layer == 9 || Hit_Object.layer == 8)
		{
			User_Data Player = Hit_Object.GetComponent<User_Data>();
			// Currency_Multiplier scales what is added, while the floating text shows the unscaled
			// amount.
			Player.Currency += (Amount * Player.Currency_Multiplier);

			new Floating_Text("+"+Amount, Color.yellow, Hit_Object);
			
			Destroy (gameObject);
		}
	}
}
