// Stand-in for the Unity 4 engine: Collider; contacts come from the host through SendMessage.
namespace UnityEngine {

	public class Collider : Component {

		public bool enabled = true;
	}
}
