/*
 * Switches between bus and level selection by mirroring two static flags onto their screens each
 * frame, starting on bus selection. It also shows the exit prompt on Escape or MainMenuScript's
 * shared exit flag and hides it on the shared no flag, clearing each flag after use so a click
 * acts only once.
 */
using UnityEngine;

public class SelectionScreen : MonoBehaviour {
				public GameObject BusSelectionScreen;
				public GameObject LevelSelectionScreen;
				public GameObject Promtscreen;
				public static bool isBusSelectionScreen;
				public static bool isLevelSelectionScreen;

				// Use this for initialization
				void Start () {
				
						isBusSelectionScreen = true;
						isLevelSelectionScreen = false;
						}

				// Update is called once per frame
				void Update () {

						if (isLevelSelectionScreen == true) {
								LevelSelectionScreen.SetActive (true);
						} else {
								LevelSelectionScreen.SetActive (false);
						}

						if (isBusSelectionScreen == true) {
								BusSelectionScreen.SetActive (true);
						} else {
								BusSelectionScreen.SetActive (false);
						}

        if (Input.GetKeyDown(KeyCode.Escape) || MainMenuScript.is_menu_exit_clicked == true)
                {
                        Promtscreen.SetActive(true);
						MainMenuScript.is_menu_exit_clicked = false;
                }

        if (MainMenuScript.is_promt_no_clicked == true)
                {
                        Promtscreen.SetActive(false);
                        MainMenuScript.is_promt_no_clicked = false;
                }

				}



}
