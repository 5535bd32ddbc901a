// Stand-in for Unity's UI components (Unity itself is not rebuilt here): the members the scripts call.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
		public Color color;
	}

	public class InputField : MonoBehaviour {
		public string text = string.Empty;
		public char asteriskChar = '*';
		public Text textComponent;
	}

	public class Button : MonoBehaviour {
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}
