// Stand-in for the Unity 4 engine: WaitForSeconds, a wait in game time.
namespace UnityEngine {

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
