// A stand-in for Unity's engine (not Unity itself): renderers, sound, camera and canvas. It draws
// nothing and plays no sound; the placeholders carry only a name and a length.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	/// Takes the call and plays nothing; lastPlayed tells the host what it was last asked to play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public AudioClip lastPlayed;

		public void Play () { lastPlayed = clip; }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) { lastPlayed = clip; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

		/// The world point relative to the camera.
		public Vector3 WorldToScreenPoint (Vector3 position) { return position - transform.position; }
	}

	public class Canvas : Behaviour
	{
		public float scaleFactor = 1;
	}
}
