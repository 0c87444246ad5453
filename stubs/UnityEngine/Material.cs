// Stand-in for the Unity 4 engine: Material.
namespace UnityEngine {

	public class Material : Object {

		public Color color;
		public Texture mainTexture;
	}
}
