// Stand-in for the Unity 4 engine: Application; a requested level loads at the end of the frame.
namespace UnityEngine {

	public static class Application {

		public static string loadedLevelName = "";

		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Host.pendingLevel = name;
		}
	}
}
