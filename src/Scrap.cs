/*
 * Spawns a small layer-13 pickup at the source's position with the Scene_Data scrap sprite; its
 * Scrap_Behavior adds Amount to the player who touches it.
 */
using UnityEngine;

public class Scrap
{
	public Scrap(float Amount,GameObject Source)
	{
		GameObject Garbage = new GameObject("Scrap");
		Garbage.layer = 13;
		Garbage.transform.position = Source.transform.position;
		Garbage.transform.localScale = new Vector3(.3f,.3f,1);
		
		SpriteRenderer Image = Garbage.AddComponent<SpriteRenderer>();
		Image.sprite = GameObject.Find("Scene Controller").GetComponent<Scene_Data>().Scrap_Sprite;
		
		Garbage.AddComponent<PolygonCollider2D>();
		
		Scrap_Behavior Script = Garbage.AddComponent<Scrap_Behavior>();
		Script.Amount = Amount;
		
	}
}
