using UnityEngine;

public class Scrap_Behavior : MonoBehaviour
{
	public float Amount;

	void OnCollisionEnter2D(Collision2D hit)
	{
		GameObject collModule = hit.gameObject;
		
		//If the player picks this up, the player gains the scrap amount
		
		if(collModule.layer == 9 || collModule.layer == 8)
		{
			User_Data Player = collModule.GetComponent<User_Data>();
			// Currency_Multiplier scales what is added, while the floating text shows the unscaled
			// amount.
			Player.Currency += (Amount * Player.Currency_Multiplier);

			new Floating_Text("+"+Amount, Color.yellow, collModule);
			
			Destroy (gameObject);
		}
	}
}
