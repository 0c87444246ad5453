// Stand-in for the Unity 4 engine: AudioClip, an empty placeholder.
namespace UnityEngine {

	public class AudioClip : Object {
	}
}
