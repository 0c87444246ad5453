/*
 * Once at start, rescales every child GUITexture and GUIText from an 800x480 layout to the current
 * screen. Insets and offsets scale on each axis separately, while font size follows the width
 * factor alone and is rounded down.
 */
using UnityEngine;

public class GuiScale : MonoBehaviour {
	void Start () {
		float xs = Screen.width/800f;
		float ys = Screen.height/480f;

		foreach (GUITexture t in gameObject.GetComponentsInChildren<GUITexture>()) {
			float nx = t.pixelInset.x*xs;
			float ny = t.pixelInset.y*ys;
			float nwidth = t.pixelInset.width*xs;
			float nheight = t.pixelInset.height*ys;
			t.pixelInset = new Rect(nx,ny,nwidth,nheight);
		}
		
		foreach (GUIText t in gameObject.GetComponentsInChildren<GUIText>()) {
			
			float nx = t.pixelOffset.x*xs;
			float ny = t.pixelOffset.y*ys;
			t.pixelOffset = new Vector2(nx, ny);
			t.fontSize = Mathf.FloorToInt (t.fontSize*xs);
		}
	}
}
