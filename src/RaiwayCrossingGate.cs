/*
 * Animates a pair of crossing barriers from the train's static gate flags. The object named
 * "Gate1" follows TrainMovement.closegate and the one named "Gate2" follows closegate1. An object
 * with any other name keeps the status set on it. Opened swings Gate1 toward 90° and Gate2 toward
 * -90° about X, and Closed brings both back to zero rotation.
 */
using UnityEngine;

public class RaiwayCrossingGate : MonoBehaviour {

	
	public RailwayCrossingState rail_cross_status ;

	public GameObject Gate1 ;
	public GameObject Gate2 ;

	private int i ;
	private int j ;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	


		if(transform.name == "Gate1")
		{

			if(TrainMovement.closegate)
			{
				rail_cross_status = RailwayCrossingState.Closed;
			}
			else
			{
				rail_cross_status = RailwayCrossingState.Opened;
			}
		}

		if(transform.name == "Gate2")
		{
			
			if(TrainMovement.closegate1)
			{
				rail_cross_status = RailwayCrossingState.Closed;
			}
			else
			{
				rail_cross_status = RailwayCrossingState.Opened;
			}
		}


		if(rail_cross_status == RailwayCrossingState.Opened )
		{
			// Using Time.deltaTime as the Slerp fraction covers a share of the remaining angle
			// each frame rather than moving at a fixed speed, so the barrier slows as it nears the
			// target.
			Gate1.transform.rotation = Quaternion.Slerp(Gate1.transform.rotation, Quaternion.Euler(new Vector3(90.0f,0.0f,0.0f)), Time.deltaTime);
			Gate2.transform.rotation = Quaternion.Slerp(Gate2.transform.rotation, Quaternion.Euler(new Vector3(-90.0f,0.0f,0.0f)), Time.deltaTime);
		}

		if(rail_cross_status == RailwayCrossingState.Closed )
		{

			Gate1.transform.rotation = Quaternion.Slerp(Gate1.transform.rotation, Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)), Time.deltaTime);
			Gate2.transform.rotation = Quaternion.Slerp(Gate2.transform.rotation, Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)), Time.deltaTime);

		}

	}
}
