/*
 * Each frame, shows the state in SignalLight by swapping materials on three lamp objects: the
 * matching lamp gets its On material and the other two get their Off materials.
 */
using UnityEngine;

public class SignalPost : MonoBehaviour {

	public Signal SignalLight;

	public Material GreenOff;
	public Material GreenOn;

	public Material YellowOff;
	public Material YellowOn;

	public Material RedOff;
	public Material RedOn;

	public GameObject GreenLight;
	public GameObject YellowLight;
	public GameObject RedLight;

	private Vector3 source_position;
	



	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The three checks are independent ifs, so a value other than Green, Yellow or Red leaves
		// the lamps as they were.
		if(SignalLight == Signal.Green)
		{
			GreenLight.renderer.material = GreenOn;
			RedLight.renderer.material = RedOff;
			YellowLight.renderer.material = YellowOff;
		}
		if(SignalLight == Signal.Yellow)
		{
			GreenLight.renderer.material = GreenOff;
			RedLight.renderer.material = RedOff;
			YellowLight.renderer.material = YellowOn;
			
			
			
		}
		if(SignalLight == Signal.Red)
		{
			GreenLight.renderer.material = GreenOff;
			RedLight.renderer.material = RedOn;
			YellowLight.renderer.material = YellowOff;
			
		}


	
	}
}
