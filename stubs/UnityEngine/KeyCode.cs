// Stand-in for the Unity 4 engine: KeyCode, the keys the scripts read.
namespace UnityEngine {

	public enum KeyCode {
		Escape,
		UpArrow,
		DownArrow,
		Space
	}
}
