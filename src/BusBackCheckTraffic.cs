/*
 * When the bus's trigger leaves a collider tagged SignalStop, compares the signal's direction with
 * the bus's heading and, if the bus's TrafficRule last recorded a red light, takes 5 health and
 * sets GameControlManager.isSignalBroken, unless a divider was detected. At start it also adds a
 * Bus_front_collision component to the same object.
 */
using UnityEngine;

public class BusBackCheckTraffic : MonoBehaviour {

	void Start () {
		this.gameObject.AddComponent<Bus_front_collision>();
	}

	void OnTriggerExit(Collider trig)
	{
		if(trig.transform.tag == "SignalStop")
		{

			GameObject thisSignal = trig.transform. parent.gameObject;
			GameObject Light = thisSignal.transform.parent.gameObject;
			GameObject greenLight = thisSignal.transform.FindChild("polySurface1").gameObject;
			Debug.Log(thisSignal.name + " " + Light.name + " " + greenLight);

			Vector3 busforwardDir = GameObject.FindGameObjectWithTag("PlayerBus").transform.TransformDirection(Vector3.forward);
			
			// The signal's world position, made a unit vector from the bus.
			Vector3 target = (thisSignal.transform.position - GameObject.FindGameObjectWithTag("PlayerBus").transform.position).normalized;
			
			Debug.Log(thisSignal.transform.position);
			Debug.Log(Vector3.Dot(busforwardDir,target));
			
			// Both vectors are unit length, so a dot product of exactly 1 means the signal lies
			// straight ahead along the bus's forward axis; that case only logs and skips the
			// red-light penalty.
			if(Vector3.Dot(busforwardDir , target) == 1)
			{
				Debug.Log("wronggggggggggggggggggg laneeeeeeeeeeeeeeeeeeee");
			}

			else if(GameObject.FindGameObjectWithTag("PlayerBus").GetComponent<TrafficRule>().on_signal == OnSignal.OnRed || GameObject.FindGameObjectWithTag("PlayerBus").GetComponent<TrafficRule>().on_signal  == OnSignal.OnRed)
			{
				if(!GameControlManager.divider_detected)
				{
					BusHealth.bus_health -= 5;
					GameControlManager.isSignalBroken = true;
				}
			}

		}

	}
}
