// Stand-in for the Unity 4 engine: BoxCollider.
namespace UnityEngine {

	public class BoxCollider : Collider {
	}
}
