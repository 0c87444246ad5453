/*
 * Turns off the three bus colliders while a tk2d scrollable area reports a swipe in progress and
 * turns them back on otherwise, so dragging across a bus does not hit its collider.
 */
using UnityEngine;

public class SwipeVsTap : MonoBehaviour {

	public GameObject Bus1;
	public GameObject Bus2;
	public GameObject Bus3;

	void Start () {
	
	}

	void Update () {

		if (tk2dUIScrollableArea.isSwipeScrollingInProgress) {
						Bus1.GetComponent<BoxCollider>().enabled=false;
						Bus2.GetComponent<BoxCollider>().enabled=false;
						Bus3.GetComponent<BoxCollider>().enabled=false;
				} 
				else {
						Bus1.GetComponent<BoxCollider>().enabled=true;
						Bus2.GetComponent<BoxCollider>().enabled=true;
						Bus3.GetComponent<BoxCollider>().enabled=true;
				     }
	
	}
}
