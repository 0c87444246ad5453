/*
 * Sets this button's tk2d sprite every frame from its flags: lockedID whenever locked, otherwise
 * selectedID or unselectedID, so locked outranks selected.
 */
using UnityEngine;

public class BusStatus : MonoBehaviour {

	public bool locked;
	public bool selected;
	public int selectedID;
	public int unselectedID;
	public int lockedID;
	
	void Start () {
	
	}
	
	void Update () {

		if (locked == true) {
						GetComponent<tk2dSprite>().spriteId=lockedID;
				} else {
			if(selected==true)
			{
				GetComponent<tk2dSprite>().spriteId=selectedID;
			}
			else
			{
				GetComponent<tk2dSprite>().spriteId=unselectedID;
			}
				     }
	}

}
