/*
 * Watches its trigger for an object named ROOTJ. The first such hit sets isLevelFailed, and after
 * 0.1 seconds the coroutine plays the kill prompt animation and disables the GameControlManager
 * component. Later hits are ignored once the level has failed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bus_front_collision : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider passengertrig)
	{
		Debug.Log("collisionnnnnnnnnnnnn");		
		if (passengertrig.gameObject.name == "ROOTJ") {
			Debug.Log("Deadddddddddddd");
			if(!GameControlManager.isLevelFailed)
			{
				GameControlManager.isLevelFailed = true;
				StartCoroutine("Play_killed_anim",0.1f);
			}


		}
	}
	IEnumerator Play_killed_anim(float time)
	{
		Debug.Log ("playing animation");
		yield return new WaitForSeconds (time);
		GameObject.Find ("Passengerkilled").animation.Play("killpromtdown");
		GameObject.Find ("GameManager").GetComponent<GameControlManager> ().enabled = false;
	}
}
