using UnityEngine;

/// <summary>
/// Keeps the camera over User_Sprite; Manipulate_Ability points it at a taken-over enemy and back.
/// </summary>
public class Camera_Follow : MonoBehaviour
{
	public GameObject User_Sprite;

	// LateUpdate is called once per frame, after the sprite has moved
	void LateUpdate ()
	{
		//Follow on x and y, keeping the camera's own depth; stay put once the sprite is gone
		if(User_Sprite)
		{
			Vector3 Pos = User_Sprite.transform.position;
			Pos.z = gameObject.transform.position.z;
			gameObject.transform.position = Pos;
		}
	}
}
