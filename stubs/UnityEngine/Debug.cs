// Stand-in for the Unity 4 engine: Debug.Log writes a line on standard output.
namespace UnityEngine {

	public static class Debug {

		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}
}
