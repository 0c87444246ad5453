/*
 * Runs the paged level selection screen from static state: the selected level index, the current
 * page from 0 to 3, and the unlocked level count loaded in Start. Each frame it shows the next
 * button only when the page holds an unlocked level, marks the button at index selected_level,
 * unlocks the first UnlockedLevelNumber buttons, toggles the arrows and eases RootLevel toward the
 * page's offset. On quit or pause it writes zero to the score key.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour {

	public static int selected_level;
	public GameObject RootLevel;
	public GameObject LeftArrow;
	public GameObject RightArrow;
	public static int CurrentScreen;
	public static int UnlockedLevelNumber;
	public GameObject NextButton;
	public int speed;

	public GameObject[] AllLevelButtons;
	
	void Start () {

		Debug.Log (UnlockedLevelNumber);
								CurrentScreen = 0;
								// Zero or a missing key means one unlocked level. Anything above
								// the twenty levels is then capped to twenty.
								UnlockedLevelNumber = (PlayerPrefs.GetInt ("BusSimulator2015_UnlockedLevel") != 0) ? PlayerPrefs.GetInt ("BusSimulator2015_UnlockedLevel") : 1;

		if(UnlockedLevelNumber > 20)
		{
			UnlockedLevelNumber = 20;
		}
	}
		
	void Update () {

		// Pages start at levels 1, 6, 11 and 16, so with 7 unlocked levels the button shows on
		// pages 0 and 1 and hides on 2 and 3.
		if (CurrentScreen==0 && UnlockedLevelNumber>=1) {
						NextButton.SetActive (true);
				} 
				else if (CurrentScreen==1 && UnlockedLevelNumber>=6) {
						NextButton.SetActive (true);
				}
				else if (CurrentScreen==2 && UnlockedLevelNumber>=11) {
						NextButton.SetActive (true);
				}
				else if (CurrentScreen==3 && UnlockedLevelNumber>=16) {
						NextButton.SetActive (true);
				}
				else {
						NextButton.SetActive(false);
					  }

				for (int i=0; i<AllLevelButtons.Length; i++) {
						if (selected_level == i) {
								AllLevelButtons [i].GetComponent<LevelStatus> ().selected = true;
						} else {
								AllLevelButtons [i].GetComponent<LevelStatus> ().selected = false;
						}
				}
		
		Debug.Log (UnlockedLevelNumber);

		// AllLevelButtons needs at least UnlockedLevelNumber entries; the cap of twenty in Start
		// bounds this.
		for (int i=0; i<UnlockedLevelNumber; i++) {
						AllLevelButtons [i].GetComponent<LevelStatus> ().locked = false;
				}

		if (CurrentScreen >= 3) {
			RightArrow.SetActive (false);		
			}		
				else if(CurrentScreen<=0){
			LeftArrow.SetActive (false);
				}
		else {
			RightArrow.SetActive (true);
			LeftArrow.SetActive (true);
			 }
		
		switch (CurrentScreen) {
						case 0:
				// Pages sit 15 units apart on x; Lerp by deltaTime times speed covers a fraction
				// of the remaining distance each frame, so the slide slows near its target.
				RootLevel.transform.localPosition = Vector3.Lerp (RootLevel.transform.localPosition, new Vector3 (0.0f, 1.315247f, -2.276571f), Time.deltaTime * speed); 
								break;
						case 1:
				RootLevel.transform.localPosition = Vector3.Lerp (RootLevel.transform.localPosition, new Vector3 (-15.0f, 1.315247f, -2.276571f), Time.deltaTime * speed); 
				 				break;
						case 2:
				RootLevel.transform.localPosition = Vector3.Lerp (RootLevel.transform.localPosition, new Vector3 (-30.0f, 1.315247f, -2.276571f), Time.deltaTime * speed); 
								break;
						case 3:
				RootLevel.transform.localPosition = Vector3.Lerp (RootLevel.transform.localPosition, new Vector3 (-45.0f, 1.315247f, -2.276571f), Time.deltaTime * speed); 
								break;
				}

		
	}

	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt ("bus_simulation_score",0);
	}

	void OnApplicationPause()
	{
		PlayerPrefs.SetInt ("bus_simulation_score",0);
	}
}
