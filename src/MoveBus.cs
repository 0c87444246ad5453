/*
 * Drives the player bus each frame through four wheel colliders. The rear wheels take motor torque
 * from the touch throttle, and the front wheels take the steering-wheel angle scaled by
 * HandelingCapacity. It also derives currentSpeed for the speedometer, sets rear brake torque from
 * the brake, key and parked state, and fails the level if the front wheels stay off the ground.
 */
using UnityEngine;

public class MoveBus : MonoBehaviour {
	public WheelCollider FL_Wheel;
	public WheelCollider FR_Wheel;
	public WheelCollider RL_Wheel;
	public WheelCollider RR_Wheel;

	public Transform FL_WheelTransform;
	public Transform FR_WheelTransform;
	public Transform RL_WheelTransform;
	public Transform RR_WheelTransform;

	public float EngineTorque;
	public float MotorTorque;
	public float WheelTorque;

	public int HandelingCapacity;
	public float MaxForwardSpeed;
	public float MaxReverseSpeed;

	public static bool deaccelerate = false;
	public static bool brake        = false;
	public static bool is_wrongLane =false;

	int offGroundTimer;
	Vector3 rayVector = Vector3.zero;

	public GameObject SteeringWheel1;
	public Transform Bus_body;
	public static float currentSpeed = 0;

	// Use this for initialization
	void Start () {
		is_wrongLane = false;
		deaccelerate = false;
		brake = false;
		// Selections 5 through 8 put the centre of mass two units below the body instead of one.
		if ((BusSelectionManager.selected_bus >= 5) && (BusSelectionManager.selected_bus <= 8))
			rigidbody.centerOfMass = new Vector3 (0, -2, 0);
			else
			 rigidbody.centerOfMass = new Vector3 (0, -1, 0);

		Bus_body = transform.GetChild (1);
		if (transform.rotation.y > 100 ) {
			rayVector = Vector3.right;		
		} else {
			rayVector = Vector3.left;		
		}
	}
	
	void getSpeed ()

	{
		// This is wheel circumference times rpm, converted from metres per minute to km/h. With
		// radius 0.5 and 100 rpm: 314.16 m/min, times 60 is 18849.6 m/h, divided by 1000 is 18.85,
		// which rounds to 19. Reversing gives a negative value, hence the absolute value on the
		// speedometer.
		currentSpeed = 2 * Mathf.PI * RL_Wheel.radius * RL_Wheel.rpm * 60 / 1000; //Km/h
		currentSpeed = Mathf.Round(currentSpeed); 
		}

	void Deaccelerate()
	{
		RL_Wheel.brakeTorque = 20;
		RR_Wheel.brakeTorque = 20;
	}
	
	// Update is called once per frame
	void Update () {
		WheelHit a;
		// Counts frames, not seconds, in which either front wheel misses the ground. More than 100
		// in a row fails the level, and any frame with both wheels grounded resets the count.
		if (!FL_Wheel.GetGroundHit (out a) || !FR_Wheel.GetGroundHit (out a) ) {
			offGroundTimer ++ ;
			if (offGroundTimer > 100)
			{
				GameControlManager.isLevelFailed = true;
			}
		} else {
			offGroundTimer = 0;
		}
	
		SteeringWheel1.transform.localRotation = Quaternion.Euler (new Vector3 (0, SteeringWheel.GetAngle (), 0));
		Debug.Log (SteeringWheel.GetAngle ());
		getSpeed ();
		SpeedoMeter.speed = Mathf.Abs(currentSpeed) * 5;        
		// MotorTorque and WheelTorque are recomputed further down, so the torque and steer applied
		// here use the previous frame's values.
		RL_Wheel.motorTorque = EngineTorque * MotorTorque;
		RR_Wheel.motorTorque = EngineTorque * MotorTorque;
		FL_Wheel.steerAngle = HandelingCapacity * WheelTorque;
		FR_Wheel.steerAngle = HandelingCapacity * WheelTorque;
	
		FL_WheelTransform.Rotate (FL_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		FR_WheelTransform.Rotate (FR_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		RL_WheelTransform.Rotate (RL_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		RR_WheelTransform.Rotate (RR_Wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	
		// Brake torque is settled in order of precedence: brake (50) beats deaccelerate (20),
		// which beats free rolling (0). Later in the frame, BusParked forces 1000 and the Space
		// key can override again.
		if(brake)
		{
			RL_Wheel.brakeTorque = 50;
			RR_Wheel.brakeTorque = 50;
		}

		else if(!brake)
		{
			RL_Wheel.brakeTorque = 0;
			RR_Wheel.brakeTorque = 0;
		}

		if(!brake)
		{
			if(deaccelerate)
			{
				Deaccelerate();
			}
			else
			{
				RL_Wheel.brakeTorque = 0;
				RR_Wheel.brakeTorque = 0;
			}
		}

		// Throttle is accepted only inside the speed window and while not parked; otherwise
		// MotorTorque is zeroed.
		if((currentSpeed< MaxForwardSpeed) && (currentSpeed > MaxReverseSpeed) && !GameControlManager.BusParked)
		{
			MotorTorque = TouchControl.moveCar;
		}
		else
		{
			MotorTorque = 0;
		}
		if (GameControlManager.BusParked) {
			RL_Wheel.brakeTorque = 1000;
			RR_Wheel.brakeTorque = 1000;
		}


		WheelTorque = SteeringWheel.GetAngle();
		if (Input.GetKeyDown (KeyCode.UpArrow))
		{
			deaccelerate = false;
		}

		if (Input.GetKeyUp (KeyCode.UpArrow))
		{
			deaccelerate = true;
		}

		if (Input.GetKeyDown (KeyCode.DownArrow))
		{
			deaccelerate = false;
		}
		
		if ( Input.GetKeyUp(KeyCode.DownArrow))
		{
			deaccelerate = true;
		}

		if ((currentSpeed< MaxForwardSpeed) && (currentSpeed > MaxReverseSpeed))
		{
		}
		else
		{
			MotorTorque = 0;
		}
		
		if ( Input.GetKeyDown(KeyCode.Space))
		{
			brake = true;
			RL_Wheel.brakeTorque = 50;
			RR_Wheel.brakeTorque = 50;
		}
		
		if(Input.GetKeyUp(KeyCode.Space))
		{
			brake = false;
			RL_Wheel.brakeTorque = 0;
			RR_Wheel.brakeTorque = 0;
		}

	}
}
