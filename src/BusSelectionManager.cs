/*
 * Drives the bus selection screen each frame from static state that other scripts can set: the
 * selected bus number, an unlocked count loaded from PlayerPrefs in Start, and a prompt flag with
 * its message. Update shows or hides the unlock prompt, unlocks the first unlockedBus buttons,
 * mutes the click sound of locked buttons, marks the button for selected_bus, and sets the preview
 * sprite; each BusStatus then draws itself from those flags.
 */
using UnityEngine;

public class BusSelectionManager : MonoBehaviour {


	public static int selected_bus;
	public GameObject SelectedBusImage;
	public GameObject[] allBusButton;
	public GameObject BusUnlockPrompt;
	public GameObject UnlockBusText;
	public static bool ShowUnlockBusPrompt;
	public static string BusUnlockMessage;
	public static int unlockedBus;

	void Start () {

		selected_bus = 1;
		// A zero or missing key gives two unlocked buses; allBusButton must hold at least
		// unlockedBus entries for the unlock loop in Update.
		unlockedBus = (PlayerPrefs.GetInt ("BusSimulator2015_UnlockedBus") != 0) ? PlayerPrefs.GetInt ("BusSimulator2015_UnlockedBus") : 2;

	}

	void Update () {
		if (ShowUnlockBusPrompt == true) {
			BusUnlockPrompt.SetActive (true);
			UnlockBusText.GetComponent<tk2dTextMesh> ().text = BusUnlockMessage;
		} else {
			BusUnlockPrompt.SetActive (false);
		}

		for (int i=0; i<unlockedBus; i++) {
			allBusButton[i].GetComponent<BusStatus>().locked=false;
		}

		for(int i=0;i<allBusButton.Length;i++){
			if(allBusButton[i].GetComponent<BusStatus>().locked==false){
				allBusButton[i].GetComponent<tk2dButton>().audioSource.volume=1.0f;
			}
			else{
				allBusButton[i].GetComponent<tk2dButton>().audioSource.volume=0.0f;
			}
		}


		for (int i=0; i<allBusButton.Length; i++) {
						// selected_bus is one-based, so bus 1 marks allBusButton[0].
						if (selected_bus == (i + 1)) {
								allBusButton [i].GetComponent<BusStatus> ().selected = true;
						} else {
								allBusButton [i].GetComponent<BusStatus> ().selected = false;
						}
				}



		switch (selected_bus) {
			case 1:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 11;
				break;
			case 2:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 8;
				break;
			case 3:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 0;
				break;
			case 4:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 15;
				break;
			case 5:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 16;
				break;
			case 6:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 17;
				break;
			case 7:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 18;
				break;
			case 8:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 19;
				break;
			case 9:
				SelectedBusImage.GetComponent<tk2dSprite>().spriteId = 38;
				break;        
				}

	}
}
