using UnityEngine;

/// <summary>
/// Scrolls the credits by Upwards_Increment every Time_Step seconds.
/// </summary>
public class Scroll_Credits : MonoBehaviour
{
	public GameObject Scrolling_Text;
	public float Upwards_Increment = 1;
	public float Time_Step = .01f ;

	// Create repeating function to scroll text upwards on this screen.
	void Start ()
	{
		// InvokeRepeating uses scaled time, so nothing scrolls while timeScale is 0.
		InvokeRepeating("moveUp",0,Time_Step);
	}

	//Reset time scale when a level is loaded
	void OnLevelWasLoaded(int level)
	{
		// Undoes a pause carried in from the level before.
		Time.timeScale = 1;
	}

	//Move text upwards: call every Time_Step.
	public void moveUp()
	{
		Vector3 Pos = Scrolling_Text.transform.position;
		Pos.y = Pos.y + Upwards_Increment;
		Scrolling_Text.transform.position = Pos;
	}
}
