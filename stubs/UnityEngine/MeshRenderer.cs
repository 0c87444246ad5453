// Stand-in for the Unity 4 engine: MeshRenderer.
namespace UnityEngine {

	public class MeshRenderer : Renderer {
	}
}
