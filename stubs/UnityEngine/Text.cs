// A stand-in for the Unity engine's UI, not Unity itself: only what the game's scripts call.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
