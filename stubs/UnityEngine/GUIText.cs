// Stand-in for the Unity 4 engine: GUIText.
namespace UnityEngine {

	public class GUIText : Behaviour {

		public Vector2 pixelOffset;
		public int fontSize;
	}
}
