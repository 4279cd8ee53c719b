using UnityEngine;
using UnityEngine.UI;

public class Win_Or_Lose : MonoBehaviour {

	public float Enemy_Count;
	public GameObject User_Sprite;
	public GameObject Win_Pane;
	public GameObject Lose_Pane;
	public GameObject Total_Win_Pane;
	User_Data Player_Data;

	// Use this for initialization
	void Start () {

		Player_Data = User_Sprite.GetComponent<User_Data> ();

		// Counts only enemies that exist at start; NPC_Behavior lowers it as each one dies.
		Enemy_Count = GameObject.Find ("Enemies").GetComponentsInChildren<NPC_Behavior> ().Length;

	}


	void OnLevelWasLoaded(int level) {
		// Level 4 keeps the current panels, time scale and position.
		if (level != 4) {
			//Reinitialize
			Enemy_Count = GameObject.Find ("Enemies").GetComponentsInChildren<NPC_Behavior> ().Length;
			//Make sure win/lose windows are toggled off
			Lose_Pane.SetActive (false);
			Win_Pane.SetActive (false);
			Time.timeScale = 1;
			// Reset to the origin so the player does not carry a position over from the previous
			// level.
			User_Sprite.transform.position = Vector3.zero;
		}
	}


	// Update is called once per frame
	void Update () {

		// Defeat is checked before victory, so a frame with zero health and no enemies shows only
		// the lose panel.
		if (Player_Data.Current_Health <= 0) {
			Lose_Pane.SetActive (true);
			Time.timeScale = 0;
		} else if (Enemy_Count <= 0) {
			// Level 3 is the last level.
			if (Application.loadedLevel == 3) {
				Total_Win_Pane.SetActive (true);
			} else {
				Win_Pane.SetActive (true);
			}
			Time.timeScale = 0;
		}


		if (Input.GetKeyDown (KeyCode.Comma)) {
			Player_Data.Current_Health = Player_Data.Max_Health;
			Player_Data.Current_Armor = Player_Data.Max_Armor;
			Player_Data.Current_Energy = Player_Data.Max_Energy;
		}

		if (Input.GetKeyDown (KeyCode.Period)) {
			Player_Data.Currency += 1000;
		}

		if (Input.GetKeyDown (KeyCode.Slash)) {
			Enemy_Count = 0;
		}

	}

	public void unstickPlayer() {
		User_Sprite.transform.position = Vector3.zero;
	}
}
