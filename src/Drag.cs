/*
 * Logs vertical swipes made with the primary mouse button. The press position is stored when the
 * button goes down, and on release the normalized drag direction decides whether "Swiping Up" or
 * "Swiping Down" is logged.
 */
using UnityEngine;

public class Drag : MonoBehaviour {

	private Vector2 firstPressPos ;
	private Vector2 secondPressPos ;
	private Vector2 currentSwipe ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	


		if(Input.GetMouseButtonDown(0) ){
			firstPressPos = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);

		}
		if(Input.GetMouseButtonUp(0) ){
			secondPressPos = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);

			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

			// After normalizing, x lies in [-1, 1], so the x bounds below exclude only exactly
			// horizontal drags. A drag of (3, 4) becomes (0.6, 0.8) and counts as up, while a
			// zero-length click matches neither case.
			currentSwipe.Normalize();

			// Swipe up
			if(currentSwipe.y > 0 && currentSwipe.x > -1f && currentSwipe.x < 1f){
				Debug.Log ("Swiping Up");
				
			}
			// Swipe down
			if(currentSwipe.y < 0 && currentSwipe.x > -1f && currentSwipe.x < 1f){
				Debug.Log ("Swiping Down");
				
			}
			
		}
	
	}
}
