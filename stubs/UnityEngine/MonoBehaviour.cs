// Stand-in for the Unity 4 engine: MonoBehaviour, the base of the game's scripts; coroutines and
// repeating invokes run on the host's game time.
using System.Collections;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {

		internal bool awoken;
		internal bool onEnabled;
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Host.StartCoroutine (this, routine);
		}

		public void StartCoroutine (string methodName, object value) {
			Host.StartCoroutine (this, (IEnumerator)Host.Call (this, methodName, value));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.invokes.Add (new Host.Repeat { owner = this, method = methodName, next = Host.time + time, rate = repeatRate });
		}
	}
}
