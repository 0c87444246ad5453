/*
 * Reads on-screen buttons for the bus and writes the results into static controls. A click on the
 * Gear texture flips between forward and reverse and shows the matching texture. While the primary
 * mouse button is held, Accelerate sets moveCar to 1 or -1 by gear, and Brake sets MoveBus.brake.
 * Releasing the button clears moveCar and the brake and sets MoveBus.deaccelerate.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour {

	public bool forward_movement ;

	public  GUITexture Accelerate  ;
	public GUITexture Brake ; 

	public GUITexture Gear ;

	public Texture2D ForwarGear ;
	public Texture2D ReverseGear;
	public static int moveCar = 0;
 	private 	Vector2 firstPressPos ;
	private 	Vector2 secondPressPos ;
	private 	Vector2 currentSwipe ;
	// Use this for initialization
	void Start () {
	
		forward_movement = true;
		moveCar = 0 ;

	}
	
	// Update is called once per frame
	void Update () {
	if(forward_movement)
	{
		Gear.GetComponent<GUITexture>().texture = ForwarGear;		
	}
	else
	{
		Gear.GetComponent<GUITexture>().texture = ReverseGear;		
	}





		if (Input.GetMouseButtonDown(0)) {

			if(Gear.HitTest(Input.mousePosition))
			{
				firstPressPos = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
				Debug.Log(firstPressPos);
				if(forward_movement)
					forward_movement = false;
				else
					forward_movement = true;
			}
			
		}
			// Runs after the gear toggle, so a click in the same frame already uses the new
			// direction.
			UnityControl ();
	}



	void UnityControl ()
	{
		if (Input.GetMouseButton(0)) {

			if(Accelerate.HitTest(Input.mousePosition))
			{
				Debug.Log("Bus Accelerate");
				MoveBus.deaccelerate = false;
				if(forward_movement)
				{
					moveCar = 1;
				}
				if(!forward_movement)
				{
					moveCar = -1;
				}
			}
			if(Brake.HitTest(Input.mousePosition))
			{
				MoveBus.brake = true ;
			}

		}else

		{
			// Holding the button away from Accelerate leaves moveCar at its last value; only a
			// release resets it.
			moveCar = 0 ;
			MoveBus.brake = false ;
			MoveBus.deaccelerate = true ;
		}
			
	
	}

	// A tiny function to detect android touch input
	// Can be used as a base for IOS touch input ..
	void AndroidControl ()	{
		// Touch counterpart of UnityControl. Any touch in another phase, such as Ended, resets all
		// controls, even while another finger still holds a button.
		for (int i = 0; i < Input.touchCount; i++) {
			Touch tac = Input.GetTouch (i);
			if (tac.phase == TouchPhase.Began || tac.phase == TouchPhase.Stationary || tac.phase == TouchPhase.Moved ) {
				if (Accelerate.HitTest (tac.position)) {
					
					MoveBus.deaccelerate = false ;
					if(forward_movement)
					{
						moveCar = 1;
					}
					if(!forward_movement)
					{
						moveCar = -1;
					}
				}

				
				if(Brake.HitTest(tac.position)){
					MoveBus.brake = true ;

				}
			}else 
			{
				moveCar = 0 ;
				MoveBus.brake = false ;
				MoveBus.deaccelerate = true ;
			}
		}

	}
}
