// A stand-in for Unity's UI (not Unity itself): a text and a slider that hold their values.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
