/*
 * Redraws one level button every frame from flags set by the manager: locked disables its
 * tk2dButton, hides the level text and uses sprite 0, unlocked restores them with sprite 2, and
 * selected scales it to 2 instead of 1.5.
 */
using UnityEngine;

public class LevelStatus : MonoBehaviour {

	public bool locked;
	public bool selected;
	public GameObject LevelText;
	public GameObject Glow;
	private GameObject Glow_effect;

	public bool is_glow_animaation_palying = true;
	
	void Start () {
	
	}
	
	void Update () {

	if (locked == true) {
						GetComponent<tk2dButton>().enabled=false;
						LevelText.SetActive(false);
						GetComponent<tk2dSprite>().spriteId=0;
				} else {
			GetComponent<tk2dButton>().enabled=true;
			LevelText.SetActive(true);
			GetComponent<tk2dSprite>().spriteId=2;
				     }
				     	
					if (selected == true) {
						transform.localScale=new Vector3(2,2,1);
				}
				else
				{
						Destroy(Glow_effect);
						transform.localScale=new Vector3(1.5f,1.5f,1);
						is_glow_animaation_palying = true;
				} 
			

	}



}
