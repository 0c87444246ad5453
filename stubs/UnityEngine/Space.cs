// Stand-in for the Unity 4 engine: Space.
namespace UnityEngine {

	public enum Space {
		World,
		Self
	}
}
