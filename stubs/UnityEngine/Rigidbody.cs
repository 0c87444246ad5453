// Stand-in for the Unity 4 engine: Rigidbody; no physics runs.
namespace UnityEngine {

	public class Rigidbody : Component {

		public Vector3 centerOfMass;
	}
}
