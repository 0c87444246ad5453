/*
 * Drives one bus-stop parking marker. Each frame it hides the marker once the bus is parked or all
 * expected passengers have boarded; otherwise it tints the marker green or red by the shared
 * static tunrGreen flag. While GameControlManager reports the doors closed and this stop is
 * active, it destroys the stop's passengers after a 5-second delay.
 */
using UnityEngine;
using System.Collections;

public class ParkingInfo : MonoBehaviour {

	public int NumberOfPassengers;
	public int PassengerBoarded;
	public bool isActive ;
	public int BusStopId ;
	public GameObject[] PassengersToBoard ;
	public ParkingType parking_type;


	public GameObject BusParkingSpot;

	public static bool tunrGreen;

	public GameObject FrontCollider;
	public GameObject BackCollider;
	public GameObject school_student;

	void Start () {
		// The static flag is shared by every ParkingInfo, so each one that starts resets it for
		// all markers.
		tunrGreen =false ;
		// Bus number 9 replaces the passengers with a single school student, which needs
		// PassengersToBoard to have at least one slot.
		if(GameObject.Find("GameManager").GetComponent<GameControlManager>().ActiveBusNumber == 9){
			NumberOfPassengers = 1 ;
			PassengersToBoard[0] = school_student;
		}
	}



	void Update () {
		if(GameControlManager.BusParked){
			BusParkingSpot.GetComponent<MeshRenderer>().enabled = false ;
		}else{
		if(tunrGreen){
			BusParkingSpot.renderer.material.color = new Color(0.30468750f,1.0f,0.17578125f,0.4f);
		}else{
			BusParkingSpot.renderer.material.color = new Color(1.0f,0.17578125f,0.26171875f,0.4f);
		}
		if(NumberOfPassengers == PassengerBoarded){
			BusParkingSpot.GetComponent<MeshRenderer>().enabled = false ;
		}else{
			BusParkingSpot.GetComponent<MeshRenderer>().enabled = true ;
		}
		}

	
		if(GameControlManager.CloseDoor && isActive){
			StartCoroutine(DestroyAllPassenger(5.0f));
		}

	}

	IEnumerator DestroyAllPassenger(float timer){
		yield return new WaitForSeconds(timer);

		for(int i = 0 ; i < PassengersToBoard.Length ; i ++){
			Destroy(PassengersToBoard[i]);
		}
	}
}
