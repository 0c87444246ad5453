/*
 * Draws an on-screen steering wheel with OnGUI and turns one finger's circular drag into a static
 * angle. Awake picks the wheel and touch rectangles by screen size. Update tracks the steering
 * finger by id, adds its change in angle around the wheel centre to finalangle, and lets the wheel
 * spring back toward zero when the finger leaves or lifts. OnGUI draws the rotated wheel and
 * publishes x = finalangle/360 for other code.
 */
using UnityEngine;

public class SteeringControl : MonoBehaviour {

	public Texture2D wheel;
	public Rect rect;
	public Rect touchrect;
	public Vector2 pivotpoint;
	
	public Vector2 tpos1;
	public Vector2 tpos2;
	public float angletpos1 ;
	public float angletpos1final;
	public float angletpos2 ;
	public float angletpos2final ;
	public float angletpos3final=0;
	
	public float factor = 1f;
	public int fingerid = -1 ;
	
	public static  float finalangle = 0;
	public  float wheelFreeSpeed = 250f;
	public bool returning =false ;
	
	public static float x;


	public static float PlayerCarHandling;

	private float guiRatio;
	private float sWidth;

	private Vector3 GUIsF;

	void Awake () {


		Input.multiTouchEnabled = true;

		float screenWidth = Screen.width;
		float screenHeight =Screen.height;
		// These size checks run in order and later matches overwrite earlier ones. For 1280x720,
		// the first block sets 280, the second's inner test fails, the third sets 450, and the
		// last two do not match, so the wheel is 450.
		if(screenWidth > 480 || screenHeight > 320){

			rect = new Rect(20,(Screen.height-300),280,280);
			touchrect = new Rect(10,(Screen.height - 315), 300,300);
		}
	   if((Screen.width > 854 || Screen.height > 480)){
			if((Screen.width < 1025 || Screen.height < 601)){
			rect = new Rect(20,(Screen.height-320),230,230);
			touchrect = new Rect(10,(Screen.height - 330), 240,240);
			}
		}
		if((Screen.width > 1024 || Screen.height > 600)){
			if((Screen.width < 1281 || Screen.height < 801)){
				
				rect = new Rect(20,(Screen.height-400),450,450);
				touchrect = new Rect(10,(Screen.height - 410), 455,455);  
			}
		}
		//iPad
		if((Screen.width > 1281 || Screen.height > 800)){
			rect = new Rect(20,(Screen.height-500),500,500);
			touchrect = new Rect(10,(Screen.height - 510), 510,510);
		}



		//iphone
		if(Screen.width < 481  || Screen.height < 321  ){

			rect = new Rect(20,(Screen.height-300),280,280);
			touchrect = new Rect(10,(Screen.height - 315), 310,310);
		}


		sWidth = Screen.width;

		guiRatio = sWidth / 1920;

		GUIsF = new Vector3(guiRatio,guiRatio,1);
		
		
	}
	void Start () {
		finalangle = 0.0f;
	}
	
	void Update () {

		// The pivot is recomputed every frame from rect, in GUI coordinates with a top-left
		// origin, and is shared by the angle math and OnGUI's rotation.
		pivotpoint = new Vector2(rect.x+(rect.width/2),rect.y+(rect.height/2));
		
		
		if (returning ){
			// The wheel returns at wheelFreeSpeed degrees per second; at 250 and 60 fps that is
			// about 4.2 degrees per frame until finalangle reaches 0.
			finalangle = Mathf.MoveTowards(finalangle, 0.0f, Time.deltaTime*wheelFreeSpeed);
		}
		
		
		// using finger position
		for (int i = 0, c = Input.touchCount; i < c; i++) {
			
			Touch touch = Input.GetTouch(i);
			
			
			// Touch positions use a bottom-left origin while GUI rects use top-left, so y is
			// flipped before any Contains or angle test.
			Vector2 touchCoord = new Vector2(touch.position.x,Screen.height - touch.position.y);
			
			//first touch in touchrect region
			if (touch.phase == TouchPhase.Began && touchrect.Contains(touchCoord)){
				returning = false;
				tpos1 = touchCoord;
				fingerid = touch.fingerId;
				Vector2 dir1 = tpos1-pivotpoint; 
				angletpos1 = Mathf.Atan2(dir1.y,dir1.x)*Mathf.Rad2Deg;
				if (angletpos1 < 0){
					// Atan2 returns -180..180 degrees, and adding 360 to negatives maps every
					// angle into 0..360.
					angletpos1 = 360+angletpos1;
				}
				angletpos1final=angletpos1;
				
			}
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary){
				
				if (touchrect.Contains(touchCoord)) {
					if (touch.fingerId == fingerid){


						tpos2 = touchCoord;
						Vector2 dir2 = tpos2-pivotpoint;
						angletpos2 = Mathf.Atan2(dir2.y,dir2.x)*Mathf.Rad2Deg;
						if (angletpos2 < 0){
							angletpos2 = 360+angletpos2;
						}
						angletpos2final=angletpos2;
						
						// The difference is wrapped into -180..180 so that crossing the 0/360 seam
						// counts as a small turn: going from 350 to 10 gives -340, which becomes
						// +20.
						angletpos3final=angletpos2final-angletpos1final;
						
						if (angletpos3final > 180)  {  angletpos3final -=360;  }
						if (angletpos3final < -180) {  angletpos3final +=360;  }
						finalangle = finalangle + (angletpos3final*factor);
						
						// Making the new angle the reference means each frame adds only the turn
						// since the previous frame.
						angletpos1final = angletpos2final;
						
						//Clamp the angle
						finalangle = Mathf.Clamp(finalangle, -360,360);
						

					}
				}
			}
			
			if (touch.phase != TouchPhase.Ended || touch.phase != TouchPhase.Canceled){
				// we got to remove fingerid 
				if(touch.fingerId == fingerid && !touchrect.Contains(touchCoord)){
					// A steering finger that slides outside the touch area is dropped, and the
					// wheel starts returning to centre.
					fingerid = -1;
					returning = true;
				}
				// Birth of an additional touch
				if(fingerid<0 && touchrect.Contains(touchCoord) ){
					returning = false;
					// With no finger assigned, any touch inside the area takes over the wheel,
					// even one that did not begin there.
					fingerid = touch.fingerId;
				}
				
				
			}
			
			if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended  ) {
				
				// Lifting the steering finger inside the area releases the wheel.
				if(touch.fingerId == fingerid && touchrect.Contains(touchCoord)){
				fingerid = -1;
				returning = true;
				
				}
			}
		}
		
		
	}
	
	void OnGUI () {
		Matrix4x4 oldmat = GUI.matrix;
		GUIUtility.RotateAroundPivot (finalangle,pivotpoint);
		
		GUI.DrawTexture(rect, wheel, ScaleMode.ScaleToFit , true);
		
		// Restoring the saved matrix stops the rotation from affecting GUI drawn afterward.
		GUI.matrix = oldmat;	
		
		//returns -1 to 1 as steering input
		
		x=finalangle/360;
	}
}
