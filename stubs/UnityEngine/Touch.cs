// Stand-in for the Unity 4 engine: Touch, one finger on the screen as the host gives it.
namespace UnityEngine {

	public struct Touch {

		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
}
