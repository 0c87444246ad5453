// Stand-in for the Unity 4 engine: Behaviour, a component that can be enabled and disabled.
namespace UnityEngine {

	public class Behaviour : Component {

		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (this is MonoBehaviour behaviour) {
					Host.Sync (behaviour);
				}
			}
		}
	}
}
