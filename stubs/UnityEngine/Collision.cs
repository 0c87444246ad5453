// Stand-in for the Unity 4 engine: Collision, the other body of a contact that the host gives.
namespace UnityEngine {

	public class Collision {

		public Transform transform;

		public Collision (GameObject other) {
			transform = other.transform;
		}
	}
}
