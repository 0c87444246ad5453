// Stand-in for the Unity 4 engine: ScaleMode.
namespace UnityEngine {

	public enum ScaleMode {
		ScaleToFit
	}
}
