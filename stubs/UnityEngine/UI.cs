// Stand-in for Unity's UI: a Text label, shown on the console each time its text changes, and an Image.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		string shown;

		public string text {
			get { return shown; }
			set {
				if (value != shown) {
					System.Console.WriteLine(gameObject.name + ": " + value);
				}
				shown = value;
			}
		}
	}

	public class Image : MonoBehaviour {
	}
}
