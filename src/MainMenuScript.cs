/*
 * Mirrors static flags onto the main menu each frame, so other scripts switch screens by setting
 * isMainMenu, isCredit, isInstruction, isOption or leader_board_screen_active and this object
 * shows or hides the matching GameObject. The sound and music buttons take their sprite from
 * sound_on and music_on. Escape or is_menu_exit_clicked opens the exit prompt and
 * is_promt_no_clicked closes it. Start requests a banner ad and raises the splash flag.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
				public static bool isMainMenu = false;
				public GameObject SplashScreen;
				public GameObject CreditScreen;
				public GameObject InstructionScreen;
				public GameObject OptionScreen;
				public GameObject Leaderboard;
				public GameObject Promtscreen;
				public GameObject SoundButton;
				public GameObject MusicButton;
				public static bool isCredit;
				public static bool isInstruction;
				public static bool isOption;
				public static bool sound_on;
				public static bool music_on;
				public static bool leader_board_screen_active;
				public static bool is_promt_no_clicked;
				public static bool is_menu_exit_clicked;

				// Use this for initialization
				void Start () {
					GSSdk.Instance.ShowBanner();
						isMainMenu = true;
						isCredit = false;
				}
	
				// Update is called once per frame
				void Update () {

						if (leader_board_screen_active == true) {
						Leaderboard.SetActive (true);
				} 
						else {
						Leaderboard.SetActive (false);
				     }

			if(sound_on == true) {
				SoundButton.GetComponent<tk2dSprite>().spriteId=7;
				} 
			else {
				SoundButton.GetComponent<tk2dSprite>().spriteId=6;
				     }

			if(music_on == true) {
				MusicButton.GetComponent<tk2dSprite>().spriteId=2;
			} 
			else {
				MusicButton.GetComponent<tk2dSprite>().spriteId=3;
			     }		
		
				if (isMainMenu == true) {
						SplashScreen.SetActive (true);
				} else {
						SplashScreen.SetActive (false);
				}

				if (isCredit == true) {
						CreditScreen.SetActive (true);
				} else {
						CreditScreen.SetActive (false);
				}

				if (isInstruction == true) {
						InstructionScreen.SetActive (true);
				} else {
						InstructionScreen.SetActive (false);
				}

				if (isOption == true) {
						OptionScreen.SetActive (true);
				} else {
						OptionScreen.SetActive (false);
				}

				// Each prompt flag is cleared once handled so one click acts once; SelectionScreen
				// reads and clears the same static flags.
				if (Input.GetKeyDown (KeyCode.Escape) || is_menu_exit_clicked == true) {
						 Promtscreen.SetActive (true);
						is_menu_exit_clicked = false;
					}
					
				if (is_promt_no_clicked == true) {
						Promtscreen.SetActive (false);
						is_promt_no_clicked = false;
					}
						
						}

	void OnApplicationQuit()
	{
		// Writing zero to the score key drops the stored score whenever the app quits or is
		// paused.
		PlayerPrefs.SetInt ("bus_simulation_score",0);
	}

	void OnApplicationPause()
	{
		PlayerPrefs.SetInt ("bus_simulation_score",0);
	}

		}
