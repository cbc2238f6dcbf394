// Stand-in for the Unity engine, not the engine: the UI, event system, scene manager and
// assertions namespaces, with only the members that the game's scripts call.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		//a copy answers its own clicks only
		internal override Component Clone () {
			Button copy = (Button)base.Clone ();
			copy.onClick = new ButtonClickedEvent ();
			return copy;
		}

		public class ButtonClickedEvent {
			Action calls;

			public void AddListener (Action call) { calls += call; }

			//what a click on the button does
			public void Invoke () { calls?.Invoke (); }
		}
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Component { }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		//loaded at the end of the frame
		public static void LoadScene (string sceneName) { Host.pending = sceneName; }
	}
}

namespace UnityEngine.Assertions {
	public static class Assert { }
}
