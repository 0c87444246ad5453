// Stand-in for the Unity 4 engine: Screen; the host sets its size (800 x 480 until then).
namespace UnityEngine {

	public static class Screen {

		public static int width = 800;
		public static int height = 480;
	}
}
