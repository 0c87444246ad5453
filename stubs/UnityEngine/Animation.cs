// Stand-in for the Unity 4 engine: Animation; it records the clips played so they can be read back.
using System.Collections.Generic;

namespace UnityEngine {

	public class Animation : Behaviour {

		public List<string> played = new List<string> ();

		public bool Play (string animation) {
			played.Add (animation);
			return true;
		}
	}
}
