// Stand-in for the Unity 4 engine: TextMesh.
namespace UnityEngine {

	public class TextMesh : Component {

		public string text;
	}
}
