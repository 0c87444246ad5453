/*
 * Walks a pedestrian across the road when its SignalPost turns red. It turns the pedestrian round
 * at each RoadEnd and blocks a new crossing for a while. The static
 * TrafficSignal.is_character_moving is raised while the pedestrian walks. If the player bus hits
 * it mid-crossing, the pedestrian is destroyed and the level fails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WalkingPeopleAI : MonoBehaviour 
{

	public WalkingPeopleStatus walking_people_status;
	public GameObject ParentTrafficSystem;
	public GameObject SignalPost;
	public int start_rotation;
	public bool move;
	public int signalID;
	public int i;
	public bool coveredonce;

	IEnumerator MakeItFalse (float timer)
	{
		yield return new WaitForSeconds (timer);
		coveredonce = false;
	}
	void Start () {
		move = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

			if(SignalPost.GetComponent<SignalPost>().SignalLight == Signal.Red && !coveredonce)
		{
			Debug.Log("siganal_light" + SignalPost.GetComponent<SignalPost>().SignalLight);
			// i counts red steps since the traffic system last reported signal 1. Only the first
			// step sets move, so a pedestrian starts at most once per reset, and i keeps climbing
			// until then.
			i++;
			if(i == 1)
			{

				move = true;
				TrafficSignal.is_character_moving = true;


			}


		}

		
		if (ParentTrafficSystem.GetComponent<TrafficSignal> ().currentSignal == 1) {
			i = 0;
		}

		//animation
		switch (walking_people_status) {
		case WalkingPeopleStatus.walk:
			animation.Play ("Walk");
			break;
		case WalkingPeopleStatus.idle:
			animation.Play ("Idle");
			break;
		default:
			break;
		}

		//moving controll
		if (move) {
			walking_people_status = WalkingPeopleStatus.walk;
			// Moves a fixed 0.014 units forward per physics step, independent of frame time.
			transform.Translate (new Vector3 (0, 0, 0.014f));
		} else {
			// Only a pedestrian that was walking clears the shared flag, so an idle one does not
			// end another's crossing.
			if (walking_people_status == WalkingPeopleStatus.walk) {
				TrafficSignal.is_character_moving = false;
			}
			walking_people_status = WalkingPeopleStatus.idle;
		}
		
	}
	void OnTriggerEnter (Collider Col)
	{
		if (Col.transform.tag == "RoadEnd") 
		{
						coveredonce = true;
						move = false;
						// The sign of start_rotation flips at every road end. With 90 it faces -90
						// and stores -90, so at the next end it faces 90 again. MakeItFalse then
						// lifts the crossing block after 60 seconds.
						transform.localRotation = Quaternion.Euler (new Vector3 (0, -start_rotation, 0));
						start_rotation = -start_rotation;
			StartCoroutine(MakeItFalse (60));
				}
		if(Col.transform.tag == "PlayerBus" && move)
		{
			
			Destroy(gameObject);		
			GameControlManager.isLevelFailed = true;
		}

	}
	void OnTriggerExit (Collider Col)
	{
	if (Col.transform.tag == "RoadEnd") 
	{
			coveredonce = false;	
	}
	}
}
