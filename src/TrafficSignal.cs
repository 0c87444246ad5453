using UnityEngine;

/// <summary>
/// Cycles green across the posts; each light is green 25 s, then yellow until 30 s, then the next
/// post.
/// </summary>
public class TrafficSignal : MonoBehaviour {

	public static bool is_character_moving = false ;

	public int NumberOfSingal;
	public GameObject[] AllSignalPost;
	public int currentSignal ;
	public float timer;
	// Use this for initialization
	void Start () {
		AllSignalPost[currentSignal].GetComponent<SignalPost>().SignalLight = Signal.Green;
           is_character_moving = false;
	}
	
	// Update is called once per frame
	void Update () {

		// While a character crosses, every post shows red, but the timer still runs.
		if(is_character_moving)
		{
			for(int  i = 0 ; i< AllSignalPost.Length ; i ++)
			{
				AllSignalPost[i].GetComponent<SignalPost>().SignalLight = Signal.Red;

			}
		}
		else
		{
		for(int  i = 0 ; i< AllSignalPost.Length ; i ++)
		{
			if(currentSignal == i)
				AllSignalPost[i].GetComponent<SignalPost>().SignalLight = Signal.Green;
			else
				AllSignalPost[i].GetComponent<SignalPost>().SignalLight = Signal.Red;
		}

		}
		timer += Time.deltaTime;
		if(timer >=  25.0f)
		{
			// The loop above resets this post to green each frame before this line sets yellow, so
			// yellow holds only because it is written last. A crossing keeps it red.
			if(!is_character_moving)
				AllSignalPost[currentSignal].GetComponent<SignalPost>().SignalLight = Signal.Yellow;
			if(timer >= 30.0f)
			{
				// Wraps to post 0; NumberOfSingal must match the array length or indexing can
				// fail.
				if(currentSignal == NumberOfSingal-1)
				{
					currentSignal = 0 ;
				}else{
					currentSignal ++;
				}
				timer = 0 ;
			}	
		}
	
	}
}
