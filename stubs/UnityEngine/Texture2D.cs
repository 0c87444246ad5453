// Stand-in for the Unity 4 engine: Texture2D, a blank placeholder of a given size.
namespace UnityEngine {

	public class Texture2D : Texture {

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}
}
