// Stand-in for the Unity engine's UI and scene modules, written from how the scripts under src/
// use them. The renderer's stand-in prints each new text as a line.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		string shown = string.Empty;
		public int fontSize { get; set; }

		public string text {
			get { return shown; }
			set {
				Show(shown, value);
				shown = value;
			}
		}
	}

	public class Button : Component {
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			Action listeners;

			public void AddListener(Action call) {
				listeners += call;
			}

			public void Invoke() {
				listeners?.Invoke();
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	// Only named by a using line of the scripts.
	public static class SceneManager {
	}
}
