using UnityEngine;

/// <summary>
/// Sets the door every frame, so Locked follows On even when other code changes it.
/// </summary>
public class Switch_Behavior : MonoBehaviour
{
	public Sprite Switch_Off;
	public Sprite Switch_On;

	public GameObject Attached_Door;

	public bool On;

	private SpriteRenderer Rend;
	private Door_Behavior Door_Script;

	// Use this for initialization
	void Start ()
	{
		Rend = gameObject.GetComponent<SpriteRenderer>();
		Door_Script = Attached_Door.GetComponent<Door_Behavior>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//When switch is on, change sprite and open door
		//Otherwise, make switch off and door locked
		if(On)
		{
			Rend.sprite=Switch_On;
			// This switch overrides any other writer to Locked on the same door.
			Door_Script.Locked = false;
		}
		else
		{
			Rend.sprite=Switch_Off;
			Door_Script.Locked = true;
		}
	}
}
