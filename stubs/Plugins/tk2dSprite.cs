// Stand-in for the 2D toolkit's tk2dSprite: it draws nothing and keeps the sprite id.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {

	public int spriteId;
}
