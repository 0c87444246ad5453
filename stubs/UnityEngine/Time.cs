// Stand-in for the Unity 4 engine: Time; the host sets the frame time.
namespace UnityEngine {

	public static class Time {

		public static float deltaTime = Host.FrameTime;
	}
}
