/*
 * Moves one passenger through boarding or alighting using its tag, GameControlManager.BusParked
 * and the ParkingInfo of its own bus stop. Start picks the door, inside point and facing that
 * match the active bus. Each physics step then walks the passenger and replays the animation for
 * passengerState. Trigger contacts and short coroutines move it through walk, climb, board and
 * destroy, or through exit, walk and idle.
 */
using UnityEngine;
using System.Collections;

public class PassengerAI : MonoBehaviour

{

	public int ActiveBusNumber;
	public Transform [] BoardingPoints ;

	public GameObject [] InsideBus;
	public Transform [] InsideBusAngle;

	//Reference.
	public PassengerState passengerState;
	public int BusStopId;
	public GameObject[] AllBusStop;
	//Walking Speed.
	public float WalkingSpeed;
	bool playingIdleAnim;
	bool playingWalkAnim;
	bool playingClimbAnim;
	bool playingExitAnim;
	
	//Passenger movement.
	public bool moveforward;
	public bool reachedBoaringPoint = false;

	//Assign the object after instantiation.
	public Transform DoorGatePoint;
	public GameObject InsidePoint;
	public Transform InsideAngleTransform;

	public bool move_towards_BusStop;

	void Awake()
	{
	}
	void Start () 
	{
		ActiveBusNumber = GameObject.Find ("GameManager").GetComponent<GameControlManager> ().ActiveBusNumber;
		Debug.Log ("active_bus_number:- " + ActiveBusNumber + "BP "+ BoardingPoints.Length);
		// Buses 1 to 4 use index 0, buses 5 to 8 use index 1, and bus 9 uses index 2, so the three
		// arrays need matching entries. Any other number leaves the three targets as assigned in
		// the inspector.
		switch (ActiveBusNumber) 
		{
		case 1:
			DoorGatePoint = BoardingPoints[0];
			InsidePoint = InsideBus [0];
			InsideAngleTransform = InsideBusAngle [0];
			break;
		case 2:
			DoorGatePoint = BoardingPoints[0];
			InsidePoint = InsideBus [0];
			InsideAngleTransform = InsideBusAngle [0];
			break;
		case 3:
			DoorGatePoint = BoardingPoints[0];
			InsidePoint = InsideBus [0];
			InsideAngleTransform = InsideBusAngle [0];
			break;
		case 4:
			DoorGatePoint = BoardingPoints[0];
			InsidePoint = InsideBus [0];
			InsideAngleTransform = InsideBusAngle [0];
			break;
		case 5:
			DoorGatePoint = BoardingPoints[1];
			InsidePoint = InsideBus [1];
			InsideAngleTransform = InsideBusAngle [1];
			break;
		case 6:
			DoorGatePoint = BoardingPoints[1];
			InsidePoint = InsideBus [1];
			InsideAngleTransform = InsideBusAngle [1];
			break;
		case 7:
			DoorGatePoint = BoardingPoints[1];
			InsidePoint = InsideBus [1];
			InsideAngleTransform = InsideBusAngle [1];
			break;
		case 8:
			DoorGatePoint = BoardingPoints[1];
			InsidePoint = InsideBus [1];
			InsideAngleTransform = InsideBusAngle [1];
			break;
		case 9:
			DoorGatePoint = BoardingPoints[2];
			InsidePoint = InsideBus [2];
			InsideAngleTransform = InsideBusAngle [2];
			break;
		}

		//Set the value for the animation.
		reachedBoaringPoint = false;
		moveforward = false;
		passengerState = PassengerState.Idle;
		playingIdleAnim = false;
		playingWalkAnim = false;
		playingClimbAnim = false;
		playingExitAnim = false;
		move_towards_BusStop = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		//Move Passenger towards gate.
		if(moveforward)
		{
			//Turn passenger towards the door gate.
			Quaternion rotation = 
			Quaternion.LookRotation(DoorGatePoint.transform.position - transform.position);
			// A Slerp factor of deltaTime times 5 turns the passenger gradually toward the door.
			// Translate then moves WalkingSpeed units along its own forward axis each physics
			// step.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 5);
			
			transform.Translate(new Vector3(0,0,WalkingSpeed));
			
		}
		if(move_towards_BusStop)
		{
			transform.Translate(new Vector3(0,0,WalkingSpeed));
			
		}
		
		//Animation sequence for Passenger.
		if(passengerState == PassengerState.Idle)
		{
				animation.Play("Idle");
		}
		
		if(passengerState == PassengerState.Walk)
		{
				animation.Play("Walk");
		}

		if(passengerState == PassengerState.Climb)
		{
			// Idle, Walk and Exit are restarted every step, but Climb plays once: ClimbBus raises
			// playingClimbAnim, and the first step after that consumes it.
			if(playingClimbAnim)
			{
				playingClimbAnim = false;
				animation.Play("Climbing");
			}
			
		}

		if(passengerState == PassengerState.Exit)
		{
				animation.Play("Exit");
		}

		// Only a boarding passenger whose own stop is active starts walking once the bus is
		// parked. ClimbBus sets reachedBoaringPoint, which stops this from restarting the walk
		// later.
		if (GameControlManager.BusParked && transform.tag == "BoardingPassenger" && !reachedBoaringPoint && AllBusStop[BusStopId].GetComponent<ParkingInfo>().isActive) {
			
			moveforward = true;
			passengerState = PassengerState.Walk;
			
		}
	}

	void OnTriggerEnter(Collider col)
	{

		if (transform.tag == "BoardingPassenger")
		if(col.transform.name == "BoardingPoint" && GameControlManager.BusParked)
		{
			StartCoroutine(ClimbBus(0.5f));
			
		}

		if (transform.tag == "BoardingPassenger")
		if (col.transform.name == "InsideBus") 
		{
		
			// Each boarder raises its stop's PassengerBoarded. When the count equals
			// NumberOfPassengers, for example the third of 3, the door is told to close. The
			// passenger then rides on as a child of the bus and is destroyed 2 seconds later.
			int ActivePassengerNumber = AllBusStop[BusStopId].GetComponent<ParkingInfo>().NumberOfPassengers;
			AllBusStop[BusStopId].GetComponent<ParkingInfo>().PassengerBoarded ++;
			if(AllBusStop[BusStopId].GetComponent<ParkingInfo>().PassengerBoarded == ActivePassengerNumber)
			{
				GameControlManager.CloseDoor = true;
			}
			if(gameObject != null)
			{
				transform.parent = GameObject.FindGameObjectWithTag("PlayerBus").transform;
				StartCoroutine(DestroySelf(2.0f));
			}

		}
if (transform.tag == "AlightingPassenger")
		if (col.transform.name == "OutsideBus") {
			Debug.Log ("exit from bus");
			passengerState = PassengerState.Walk;
		// Bus 9 places the alighting passenger at a fixed local position and releases it after 6
		// seconds. Other buses copy the OutsideBus trigger's local position and release it after 2
		// seconds. Both are local positions relative to the passenger's current parent.
		if(ActiveBusNumber == 9)
		{
			transform.localPosition = new Vector3(-1.546919f,-1.178459f,3.582349f);
			move_towards_BusStop = true;
			StartCoroutine(Unparent(6.0f));
		}
		else
		{
			transform.localPosition = col.transform.localPosition;
			move_towards_BusStop = true;
			StartCoroutine(Unparent(2.0f));
		}
		}
	if(transform.tag == "AlightingPassenger")
		if(col.transform.tag == "SideCollider")
	{
			move_towards_BusStop = false;
			passengerState = PassengerState.Idle;

	}
	}
	IEnumerator DeactivateSelf(float timer)
	{
		
		yield return new WaitForSeconds(timer);
		gameObject.SetActive (false);
		
	}
	IEnumerator DestroySelf(float timer)
	{
		
		yield return new WaitForSeconds(timer);
		Destroy (gameObject);
		
	}
	
	IEnumerator ClimbBus(float timer)
	{
		
		yield return new WaitForSeconds(timer);
		moveforward = false;
		// After the 0.5 second wait, walking stops and the passenger turns to face
		// InsideAngleTransform before climbing.
		Vector3 distance = InsideAngleTransform.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation(distance);
		rotation.x = 0;
		transform.rotation = rotation;
		
		passengerState = PassengerState.Climb;

		reachedBoaringPoint = true;
		playingClimbAnim = true;
		
	}
	
	IEnumerator Unparent (float timer) 
	{
		yield return new WaitForSeconds(timer);
		transform.parent = null;
	}
	
	
}
