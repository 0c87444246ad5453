// Stand-in for the 2D toolkit's tk2dTextMesh: it draws nothing and keeps the text and colour.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {

	public string text;
	public Color color;
}
