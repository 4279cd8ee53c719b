using UnityEngine;

/// <summary>
/// A door that User_Movement opens and closes with R unless it is locked; Switch_Behavior sets
/// Locked. It sits on layer 18 while open and 17 while closed.
/// </summary>
public class Door_Behavior : MonoBehaviour
{
	public Sprite Door_Open;
	public Sprite Door_Closed;

	public bool Locked;
	public bool Open;

	private SpriteRenderer Rend;

	// Use this for initialization
	void Start ()
	{
		Rend = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Show the door's state with its sprite and layer
		if(Open)
		{
			Rend.sprite = Door_Open;
			gameObject.layer = 18;
		}
		else
		{
			Rend.sprite = Door_Closed;
			gameObject.layer = 17;
		}
	}
}
