/*
 * Moves a train between two terminals and tells the crossing gates where it is. Update translates
 * it 0.2 units per frame along local Z according to train_state. Entering "Terminal1" or
 * "Terminal2" stops it, and a coroutine sends it forward or backward after 10 seconds. Touching
 * the player's bus fails the level. The static closegate and closegate1 flags stay true while the
 * train overlaps "sensor" or "sensor2".
 */
using UnityEngine;
using System.Collections;

public class TrainMovement : MonoBehaviour {


	public TrainState train_state ;
	public static bool  closegate ;
	public static  bool closegate1;
	// Use this for initialization
	void Start () {

		closegate = false ;
		closegate1 = false ;
	}
	
	// Update is called once per frame
	void Update () {

		if(train_state == TrainState.MoveBackward && train_state != TrainState.Stop )
		{
			// The step is per frame, not per second: 0.2 per frame gives 12 units per second at 60
			// fps.
			transform.Translate(new Vector3(0,0,-0.2f));
		}

		if(train_state == TrainState.MoveForward && train_state != TrainState.Stop )
		{
			transform.Translate(new Vector3(0,0,0.2f));
		}



	
	}

	void OnTriggerEnter (Collider Term)
	{
		if(Term.transform.name == "Terminal1")
		{
			train_state = TrainState.Stop;
			// pause for 10.0f 
			StartCoroutine(Reverse(10.0f,"forward"));
		}

		if(Term.transform.name == "Terminal2")
		{
			train_state = TrainState.Stop;
			// pause for 10.0f 
			StartCoroutine(Reverse(10.0f,"backward"));
		}

		if(Term.transform.tag == "PlayerBus")
		{
			GameControlManager.isLevelFailed = true ;
		}
	}

	void OnTriggerStay (Collider col){
		if(col.transform.name == "sensor"){
			
			closegate = true ;
		}
		if(col.transform.name == "sensor2"){
			closegate1 = true ;
		}
	}
	void OnTriggerExit (Collider col){
		if(col.transform.name == "sensor"){
			closegate = false ;
		}
		if(col.transform.name == "sensor2"){
			closegate1 = false ;
		}
	}

	IEnumerator Reverse(float timer , string direction ){
		yield return new WaitForSeconds(timer);
		if(direction == "forward"){
		train_state = TrainState.MoveForward ;
		}
		if(direction == "backward"){
		train_state = TrainState.MoveBackward ;
		}
	}
}
