using UnityEngine;

/// <summary>
/// Holds the last light colour seen at a stop zone; written by BusCollision and read by
/// BusBackCheckTraffic.
/// </summary>
public class TrafficRule : MonoBehaviour {
	public OnSignal on_signal ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
