// Stand-in for the Unity 4 engine: WheelHit.
namespace UnityEngine {

	public struct WheelHit {
	}
}
