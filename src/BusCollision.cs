/*
 * Tracks the player bus's contacts through static flags that other scripts read. While the bus
 * stays in a SignalStop trigger, the light's colour is copied into TrafficRule.on_signal, which
 * BusBackCheckTraffic checks when the bus leaves. Triggers named LeftBack, RightBack, LeftFront
 * and RightFront set a parked flag on stay and clear it on exit. Bus stops activate only once both
 * rear flags are set, and hard collisions cost health.
 */
using UnityEngine;

public class BusCollision : MonoBehaviour
{
	public static bool LeftBackParked = false;
	public static bool RightBackParked = false;
	public static bool LeftFrontParked = false;
	public static bool RightFrontParked = false;
	public static bool is_collision_happened = false;
	public static bool is_collide_with_speedbreaker = false;
	
	// Use this for initialization
	void Start () {
		// The flags are static, so they survive a scene reload; resetting them here clears parking
		// state left from an earlier run. The two collision flags are not reset here.
		LeftBackParked = false;
		RightBackParked = false;
		LeftFrontParked = false;
		RightFrontParked = false;

	}

	void Update () {

		}
	
	
	void OnTriggerStay(Collider trig)
	{
		if (trig.transform.tag == "SignalStop") 
		{
			Signal currentSignal =trig.transform.parent.GetComponent<SignalPost>().SignalLight;
			switch (currentSignal)
			{
			case Signal.Red:      
				GetComponent<TrafficRule>().on_signal  = OnSignal.OnRed;
				break;
			case Signal.Green:      
				GetComponent<TrafficRule>().on_signal = OnSignal.OnGreen;
				break;
			case Signal.Yellow:     
				GetComponent<TrafficRule>().on_signal  = OnSignal.OnYellow;
				break;
			}
		}

		
		// The two rear flags come from separate contacts with triggers named LeftBack and
		// RightBack. This passes only while both are held, and it then records which stop the bus
		// is parked at.
		if (trig.transform.tag == "BusStop" && LeftBackParked && RightBackParked) {
			trig.transform.parent.GetComponent<ParkingInfo>().isActive = true; 
			GameControlManager.currentBusstopNumber = trig.transform.parent.GetComponent<ParkingInfo>().BusStopId;



		}
				

		
		if (trig.transform.name == "LeftBack") {
			LeftBackParked = true;
		}
		
		if (trig.transform.name == "RightBack") {
			RightBackParked = true;
		}
		
		if (trig.transform.name == "RightFront") {
			RightFrontParked = true;
		}
		
		if (trig.transform.name == "LeftFront") {
			LeftFrontParked = true;
		}
		
		}

	
	void OnTriggerExit(Collider trig) 
	{
		if (!LeftBackParked && !RightBackParked) {
		}
				

		if (trig.transform.name == "LeftBack") {
			LeftBackParked = false;
		}
		
		if (trig.transform.name == "RightBack") {
			RightBackParked = false;
		}
		
		if (trig.transform.name == "RightFront") {
			RightFrontParked = false;
		}
		
		if (trig.transform.name == "LeftFront") {
			LeftFrontParked = false;
		}
		
		}
	
	void OnCollisionEnter (Collision col)
	{
		if (col.transform.tag == "SideCollider" || col.transform.tag=="Divider") 
		{
			is_collision_happened = true;
			Debug.Log("collision with other");
			// Only Enter is handled, so each new contact with a side collider or divider costs 10
			// health once, however long the scrape lasts.
			BusHealth.bus_health -= 10;

		}
		if (col.transform.tag == "SpeedBreaker") 
		{
			Debug.Log("speed breakkkkkkkk");
			is_collide_with_speedbreaker= true;

		}
	}
	
}
