// Stand-in for the Unity 4 engine: PlayerPrefs, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine {

	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}
}
