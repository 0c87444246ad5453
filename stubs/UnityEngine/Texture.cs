// Stand-in for the Unity 4 engine: Texture; nothing is drawn.
namespace UnityEngine {

	public class Texture : Object {

		public int width;
		public int height;
	}
}
