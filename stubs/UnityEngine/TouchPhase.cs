// Stand-in for the Unity 4 engine: TouchPhase.
namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
