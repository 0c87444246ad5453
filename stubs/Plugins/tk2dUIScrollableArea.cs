// Stand-in for the 2D toolkit's tk2dUIScrollableArea: whether a list is being swiped.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour {

	public static bool isSwipeScrollingInProgress;
}
