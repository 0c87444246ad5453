using UnityEngine;

/// <summary>
/// Scales child GUI textures and text from an 800x480 layout to the screen.
/// </summary>
public class GuiScale : MonoBehaviour {
#pragma warning disable
	int idx;
	int fsize;
	void Start () {
		// A 1600x960 screen gives 2 on both axes, doubling insets and offsets.
		float xs = Screen.width/(float)800;
		float ys = Screen.height/(float)480;

		GUITexture[] my_gui_tex = base.gameObject.GetComponentsInChildren<GUITexture>();
		foreach (GUITexture t in my_gui_tex) {
			float nx = t.pixelInset.x*xs;
			float ny = t.pixelInset.y*ys;
			float nwidth = t.pixelInset.width*xs;
			float nheight = t.pixelInset.height*ys;
			t.pixelInset = new Rect(nx,ny,nwidth,nheight);
		}
		
		GUIText[] my_gui_text = base.gameObject.GetComponentsInChildren<GUIText>();
		foreach (GUIText t in my_gui_text) {
			
			float nx = t.pixelOffset.x*xs;
			float ny = t.pixelOffset.y*ys;
			t.pixelOffset = new Vector2(nx, ny);
			// Font size follows the width scale only and rounds down.
			fsize = Mathf.FloorToInt (t.fontSize*xs);
			t.fontSize = fsize;
		}
	}
}
