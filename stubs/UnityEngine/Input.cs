// Stand-in for the Unity 4 engine: Input. The host sets the mouse, keys and touches; a Down or Up
// reading holds for the one frame after the change.
namespace UnityEngine {

	public static class Input {

		public static bool multiTouchEnabled;

		public static Vector3 mousePosition { get; internal set; }

		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && Host.mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return GetMouseButton (button) && Host.mouseChanged == Host.frame;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && !Host.mouseHeld && Host.mouseChanged == Host.frame;
		}

		public static bool GetKeyDown (KeyCode key) {
			return Changed (key) && Host.keys[key];
		}

		public static bool GetKeyUp (KeyCode key) {
			return Changed (key) && !Host.keys[key];
		}

		static bool Changed (KeyCode key) {
			int changed;
			return Host.keyChanged.TryGetValue (key, out changed) && changed == Host.frame;
		}
	}
}
