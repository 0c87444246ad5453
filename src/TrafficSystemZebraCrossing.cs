using UnityEngine;

/// <summary>
/// Keeps the current post green and the others red, with no timing.
/// </summary>
public class TrafficSystemZebraCrossing : MonoBehaviour {

	public int NumberOfSingal;
	public GameObject[] AllSignalPost;
	public int currentSignal ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		for(int  i = 0 ; i< AllSignalPost.Length ; i ++)
		{
			if(currentSignal == i)
				AllSignalPost[i].GetComponent<SignalPost>().SignalLight = Signal.Green;
			else
				AllSignalPost[i].GetComponent<SignalPost>().SignalLight = Signal.Red;
		}
		
	}
}
