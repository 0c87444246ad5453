using UnityEngine;

/// <summary>
/// OnGUI wheel held by one touch; GetAngle returns the wheel angle as a fraction of maximumAngle.
/// </summary>
public class SteeringWheel : MonoBehaviour {

	public Texture2D wheelTexture;
	public float wheelSize = 256;
	public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 200;
	
	static float wheelAngle;
	public static  float maximumAngle = 500;
	
	bool wheelBeingHeld;
	
	Rect wheelPosition;
	Vector2 wheelCenter;
	float wheelTempAngle;
	
	
	int touchId = -1;

	float screenAspectRatio;
	float textureAspectRatio;


	void Start () {
		
		// Float division: a 1920x1080 screen gives 1.78, and a texture taller than wide gives
		// less than 1.
		screenAspectRatio = (float)Screen.width / Screen.height;
		textureAspectRatio = (float)wheelTexture.width / wheelTexture.height;
		float height;
		float width;
		
		if (textureAspectRatio >= screenAspectRatio)
		{
			height = Screen.height;
			width = height * textureAspectRatio;
		}
		else
		{
			width = Screen.width;
			height = width / textureAspectRatio;
		}
		wheelBeingHeld = false;
		
		
		wheelPosition = new Rect (wheelSize/6.0f , Screen.height-height/2.4f-75, width/2.4f, height/2.4f);
		// The centre uses a bottom-left origin to match touch positions, unlike the GUI rect.
		wheelCenter = new Vector2 (wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0;
	}
	
	public static  float GetAngle () {
		return wheelAngle/maximumAngle;
	}
	
	void OnGUI () {
		Matrix4x4 oldMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot (wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture (wheelPosition, wheelTexture);
		
		GUI.matrix = oldMatrix;	
	}
	
	void Update () {
		
		
		// Ending the touch stops holding from the next frame; this frame still applies the last
		// position.
		if (wheelBeingHeld) {	//Is our wheel being dragged?
			Vector2 touchPosition = Vector2.zero;	//Find the touch that's dragging our wheel
			foreach (Touch theTouch in Input.touches) {
				if (theTouch.fingerId == touchId) {
					touchPosition = theTouch.position;
					if (theTouch.phase == TouchPhase.Ended || theTouch.phase == TouchPhase.Canceled) {	//check if it has stopped touching our wheel
						wheelBeingHeld = false;	//no more touch dragging
					}
				}
			}
			
			
			// Vector2.Angle returns 0 to 180 without sign, so the side of the centre picks the
			// direction.
			float angle = Vector2.Angle (Vector2.up, touchPosition - wheelCenter);
			// Within 20 pixels of the centre the angle jumps about, so small moves there are
			// ignored.
			if (Vector2.Distance (touchPosition, wheelCenter) > 20) {		//a bit of null zone at the center
				if (touchPosition.x > wheelCenter.x) {
					wheelAngle += angle - wheelTempAngle;	//Either rotate the rotation texture clockwise...
				}
				else {
					wheelAngle -= angle - wheelTempAngle;	//... or counterclockwise
				}
			}
			
			
			if (wheelAngle > maximumAngle) {		//a bit of clamping so we won't rotate more than maximumAngle degrees
				wheelAngle = maximumAngle;
			}
			else if (wheelAngle < -maximumAngle) {
				wheelAngle = -maximumAngle;
			}
			
			
			wheelTempAngle = angle;	//We store the angle so we can rotate our wheel next update
		} else {
			foreach (Touch touch in Input.touches) {		//Check if the wheel is clicked/touched
				if (touch.phase == TouchPhase.Began) {
					if (wheelPosition.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
						wheelBeingHeld = true;			//yes it is
						wheelTempAngle = Vector2.Angle (Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			//wheel not being held so, let's turn it back to 0 degree (its default position)
			if (!Mathf.Approximately (0, wheelAngle)) {	//if it's not already at its default position
				
				float deltaAngle = wheelFreeSpeed * Time.deltaTime;	//rotate the wheel faster or slower
				// Snaps to zero instead of overshooting when the remaining angle is smaller than
				// one frame's step.
				if (Mathf.Abs (deltaAngle) > Mathf.Abs (wheelAngle)) {	//it shouldn't matter but just in case the wheel happen to stop at 0.0001 degree (more or less)
					wheelAngle = 0;
				}
				else if (wheelAngle > 0) {		//rotate wheel counterclockwise
					wheelAngle -= deltaAngle;
				} else {						//rotate wheel clockwise
					wheelAngle += deltaAngle;
				}
			}
		}
	}
}
