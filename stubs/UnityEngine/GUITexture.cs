// Stand-in for the Unity 4 engine: GUITexture. Its screen rectangle is pixelInset moved by
// transform.position times the screen size.
namespace UnityEngine {

	public class GUITexture : Behaviour {

		public Rect pixelInset;
		public Texture texture;

		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			Rect area = new Rect (pixelInset.x + p.x * Screen.width, pixelInset.y + p.y * Screen.height, pixelInset.width, pixelInset.height);
			return area.Contains (screenPosition);
		}
	}
}
