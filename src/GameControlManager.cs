/*
 * Runs one level of the bus game from a single MonoBehaviour. Awake and Start set up the chosen
 * bus, its passengers, cameras, arrows and doors, and reset the static flags shared with other
 * scripts. FixedUpdate then polls those flags each physics step to show screens and notices,
 * switch cameras and controls, detect parking and send passengers out. A stop runs in order: both
 * rear sensors report parked long enough, BusParked is set and OpenGate plays the door animations;
 * once CloseDoor is set, CloseGate shuts the doors and clears BusParked, and the stop counts
 * toward NumberOfBusStop. After the last stop the level index advances, CompleteLevel raises
 * isLevelUp, and the next step adds a time-based bonus to the score kept in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameControlManager : MonoBehaviour
{
    /// <summary>
    /// Start indexes slots 0 to 2 directly and activates only the one for the chosen bus, so all
    /// three must be assigned.
    /// </summary>
    public GameObject[] AllBus;
    public int ActiveBusNumber;

    /// <summary>
    /// BusStopCompleted counts stops finished this level; the level completes only on the step
    /// where it becomes exactly equal to NumberOfBusStop.
    /// </summary>
    public int NumberOfBusStop;
    public int BusStopCompleted;
    /// <summary>
    /// These flags are static so other scripts, LevelTimer among them, can read and set them
    /// without a reference; static values outlive a scene load, which is why Start resets them.
    /// </summary>
    public static bool isPause;
    public static bool isLevelUp, isLevelFailed, isSignalBroken, isAmbulanceBehind;
    public static bool BusParked, is_level_up, is_promt_activated;
    public static bool TopView, ShowDriverCamera;

    public GameObject[] DriverCameras;

    public GameObject DriverCamera, BackArrow, FrontArrow;
    public GameObject[] AllBackArrow, AllFrontArrow;

    /// <summary>
    /// Set on the first parked step at a stop that still has passengers to board; while set,
    /// parkWaitingTime counts fixed steps toward the threshold of 80.
    /// </summary>
    bool countParkingTime;
    public int parkWaitingTime;
    /// <summary>
    /// Counts parked steps while the stop's boarded count differs from its passenger count; only
    /// the value 1 starts the wait, and it returns to 0 when the bus leaves the spot.
    /// </summary>
    public int i;
    public GameObject[] Bus1Doors;
    public GameObject[] Bus2Doors;
    public GameObject[] Bus3Doors;
    /// <summary>
    /// Chosen in Start from the door array of the active bus; OpenGate and CloseGate animate them.
    /// </summary>
    public GameObject Door1, Door2;

    /// <summary>
    /// Both are one-shot requests: FixedUpdate sets each back to false as soon as it acts on it.
    /// </summary>
    public static bool CloseDoor, CompleteBusStop;

    public GameObject TouchControl;
    public GameObject[] HUDElements;

    public GameObject BusBackCamera;
    public Transform[] BusTransform;
    public Transform[] FrontAngleTransform;
    public GameObject PauseScreen;

    public GameObject LevelClearScreen, LevelFaileScreen, Promtscreen;
    public GameObject SignalBreakNotification, AmbulanceNotification, GameCompleteScreen ;

    public GameObject[] Bus1Insidepassenger;

    public GameObject[] Bus2Insidepassenger;
    public GameObject[] schoolbusinsidepassenger;
    /// <summary>
    /// Sized in Awake and filled in Start from the interior array of the active bus; each element's
    /// PassengerAI.BusStopId decides at which stop it gets off.
    /// </summary>
    public GameObject[] InsidePassengers;

    /// <summary>
    /// Index into AllBusStop for the stop the parking and exit checks look at.
    /// </summary>
    public static int currentBusstopNumber;
    public GameObject[] AllBusStop;
    /// <summary>
    /// Counts matching passengers seen while parked; only the step that brings it to 1 starts an
    /// exit, and FixedUpdate sets it back to 0 whenever the bus is not parked.
    /// </summary>
    public static int getdownonce;

    public GameObject singleDeckBusBody, doubleDeckBusBody, SchoolBusBody;

    public Texture2D[] singleDeckBusTextures, doubleDeckBusTextures;

    public Texture2D SchoolBusTexture;
    
    /// <summary>
    /// Copy of the PlayerPrefs value bus_simulation_score, reloaded every step before a completion
    /// bonus is added to it.
    /// </summary>
    public static int score;
    /// <summary>
    /// Bonus picked for the last completed level; it keeps its value between completions.
    /// </summary>
    public int score_value;
    /// <summary>
    /// Set by CompleteLevel and consumed by the scoring block in FixedUpdate.
    /// </summary>
    bool islevelcompleted;
    /// <summary>
    /// divider_detected marks that the bus has been on the wrong side this level;
    /// divider_detected_time is a one-shot that lets the warning and its damage start once.
    /// </summary>
    public static bool divider_detected;
    public static bool divider_detected_time;

    public GameObject Score_Object, Level_number, Total_score;
    private void Awake()
    {
        // Cleared here as well as in Start, because the static value may still be true from the
        // previous scene.
        isPause = false ;
        // ActiveBusNumber is the bus chosen on the selection screen. Values 1-4 use AllBus[0]
        // and the Bus1 arrays, 5-8 use AllBus[1] and the Bus2 arrays, and 9 uses AllBus[2] and
        // the school bus arrays.
        ActiveBusNumber = BusSelectionManager.selected_bus;
        // Only the array length is taken here and Start fills the elements, which works because
        // Unity runs Awake before Start on the same object. Any value outside 1-9 leaves
        // InsidePassengers as it was serialized.
        switch(ActiveBusNumber)
        {
            case 1:InsidePassengers = new GameObject[Bus1Insidepassenger.Length];
                 break;
            case 2:InsidePassengers = new GameObject[Bus1Insidepassenger.Length];
                break;
            case 3:InsidePassengers = new GameObject[Bus1Insidepassenger.Length];
                break;
            case 4:InsidePassengers = new GameObject[Bus1Insidepassenger.Length];
                break;
            case 5:
                Debug.Log(Bus2Insidepassenger.Length);
                InsidePassengers = new GameObject[Bus2Insidepassenger.Length];
                break;
            case 6:InsidePassengers = new GameObject[Bus2Insidepassenger.Length];
                break;
            case 7:InsidePassengers = new GameObject[Bus2Insidepassenger.Length];
                break;
            case 8:InsidePassengers = new GameObject[Bus2Insidepassenger.Length];
                break;
            case 9: InsidePassengers = new GameObject[schoolbusinsidepassenger.Length];
                break;
        }

        // For the school bus, boarding passengers keep their AI only if the name contains School
        // and alighting ones only if named exactly School girl; other buses switch off the AI of
        // any passenger named School girl. FindGameObjectsWithTag returns only active objects, so
        // passengers inactive at this point are left unchanged.
        if (ActiveBusNumber == 9)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("BoardingPassenger"))
            {
                if (g.name.Contains("School"))
                {
                    g.GetComponent<PassengerAI>().enabled = true;
                }
                else
                {
                    Debug.Log("not passenges");
                    g.GetComponent<PassengerAI>().enabled = false;
                }
            }

            foreach (GameObject g in GameObject.FindGameObjectsWithTag("AlightingPassenger"))
            {
                if (g.name != "School girl")
                {
                    g.GetComponent<PassengerAI>().enabled = false;
                }
                else
                {
                    g.GetComponent<PassengerAI>().enabled = true;
                }
            }
        }
        else
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("BoardingPassenger"))
            {
                if (g.name == "School girl")
                {
                    g.GetComponent<PassengerAI>().enabled = false;
                }
            }

            foreach (GameObject g in GameObject.FindGameObjectsWithTag("AlightingPassenger"))
            {
                if (g.name == "School girl")
                {
                    g.GetComponent<PassengerAI>().enabled = false;

                }
            }
        }
        
    }

    /// <summary>
    /// Copies the chosen interior array into InsidePassengers element by element; InsidePassengers
    /// needs at least Inside_Passenger.Length slots, which Awake gives it by sizing it from the
    /// same array. The loop's i is local and hides the field i used by the parking check.
    /// </summary>
    void SetInsideBusPassenger(GameObject[] Inside_Passenger)
    {

        for (int i = 0; i < Inside_Passenger.Length; i++)
        {
            InsidePassengers[i] = Inside_Passenger[i];
        }
        

       
    }
	// Use this for initialization
	void Start ()
    {
        GSSdk.Instance.HideBanner();
        // selected_level is zero-based, so index 0 is labelled Level1.
        int level = LevelSelectionManager.selected_level + 1;
        Level_number.GetComponent<TextMesh>().text = "Level" + level.ToString();

        // Each case shows one bus body, sets its paint texture, fills the interior passengers and
        // picks that bus's arrows, driver camera and doors; within a group the cases differ in the
        // texture index and, for case 1, in using material rather than sharedMaterial.
        switch (ActiveBusNumber)
        {

            case 1:
                AllBus[0].SetActive(true);
                AllBus[1].SetActive(false);
                AllBus[2].SetActive(false);

                // renderer.material gives this renderer its own material instance, so the texture
                // change stays on this body.
                singleDeckBusBody.renderer.material.mainTexture = singleDeckBusTextures[0];

                // Skipped when the interior array is empty, since Awake sized InsidePassengers
                // from that same array.
                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus1Insidepassenger);
                }

                BackArrow = AllBackArrow[0];
                FrontArrow = AllFrontArrow[0];

                DriverCamera = DriverCameras[0];

                Door1 = Bus1Doors[0];
                Door2 = Bus1Doors[1];
                break;

            case 2:
                AllBus[0].SetActive(true);
                AllBus[1].SetActive(false);
                AllBus[2].SetActive(false);

                // sharedMaterial edits the material asset itself, so every renderer using it shows
                // this texture, and in the editor the change stays on the asset after play mode
                // ends.
                singleDeckBusBody.renderer.sharedMaterial.mainTexture = singleDeckBusTextures[1];

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus1Insidepassenger);
                }

                BackArrow = AllBackArrow[0];
                FrontArrow = AllFrontArrow[0];

                DriverCamera = DriverCameras[0];

                Door1 = Bus1Doors[0];
                Door2 = Bus1Doors[1];
                break;

            case 3:
                AllBus[0].SetActive(true);
                AllBus[1].SetActive(false);
                AllBus[2].SetActive(false);

                singleDeckBusBody.renderer.sharedMaterial.mainTexture = singleDeckBusTextures[2];
                
                if (InsidePassengers.Length > 0)
                {

                    SetInsideBusPassenger(Bus1Insidepassenger);
                }

                BackArrow = AllBackArrow[0];
                FrontArrow = AllFrontArrow[0];

                DriverCamera = DriverCameras[0];



                Door1 = Bus1Doors[0];
                Door2 = Bus1Doors[1];
                break;

            case 4:
                AllBus[0].SetActive(true);
                AllBus[1].SetActive(false);
                AllBus[2].SetActive(false);

                singleDeckBusBody.renderer.sharedMaterial.mainTexture = singleDeckBusTextures[3];

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus1Insidepassenger);
                }

                BackArrow = AllBackArrow[0];
                FrontArrow = AllFrontArrow[0];

                DriverCamera = DriverCameras[0];


                Door1 = Bus1Doors[0];
                Door2 = Bus1Doors[1];
                break;

            case 5:
                AllBus[0].SetActive(false);
                AllBus[1].SetActive(true);
                AllBus[2].SetActive(false);

                // The double-deck body is painted through its third material slot; the elements of
                // sharedMaterials are the shared assets, so the texture is set on the asset.
                doubleDeckBusBody.renderer.sharedMaterials[2].mainTexture = doubleDeckBusTextures[0];

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus2Insidepassenger);
                }

                BackArrow = AllBackArrow[1];
                FrontArrow = AllFrontArrow[1];

                DriverCamera = DriverCameras[1];

                Door1 = Bus2Doors[0];
                Door2 = Bus2Doors[1];
                break;

            case 6:
                AllBus[0].SetActive(false);
                AllBus[1].SetActive(true);
                AllBus[2].SetActive(false);

                doubleDeckBusBody.renderer.sharedMaterials[2].mainTexture = doubleDeckBusTextures[1];

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus2Insidepassenger);
                }

                BackArrow = AllBackArrow[1];
                FrontArrow = AllFrontArrow[1];

                DriverCamera = DriverCameras[1];


                Door1 = Bus2Doors[0];
                Door2 = Bus2Doors[1];
                break;

            case 7:
                AllBus[0].SetActive(false);
                AllBus[1].SetActive(true);
                AllBus[2].SetActive(false);

                doubleDeckBusBody.renderer.sharedMaterials[2].mainTexture = doubleDeckBusTextures[2];

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus2Insidepassenger);
                }

                BackArrow = AllBackArrow[1];
                FrontArrow = AllFrontArrow[1];

                DriverCamera = DriverCameras[1];


                Door1 = Bus2Doors[0];
                Door2 = Bus2Doors[1];

                break;

            case 8:
                AllBus[0].SetActive(false);
                AllBus[1].SetActive(true);
                AllBus[2].SetActive(false);

                doubleDeckBusBody.renderer.sharedMaterials[2].mainTexture = doubleDeckBusTextures[3];

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(Bus2Insidepassenger);
                }

                BackArrow = AllBackArrow[1];
                FrontArrow = AllFrontArrow[1];

                DriverCamera = DriverCameras[1];


                Door1 = Bus2Doors[0];
                Door2 = Bus2Doors[1];

                break;

            case 9:
                AllBus[0].SetActive(false);
                AllBus[1].SetActive(false);
                AllBus[2].SetActive(true);

                SchoolBusBody.renderer.sharedMaterials[2].mainTexture = SchoolBusTexture;

                if (InsidePassengers.Length > 0)
                {
                    SetInsideBusPassenger(schoolbusinsidepassenger);
                }

                BackArrow = AllBackArrow[2];
                FrontArrow = AllFrontArrow[2];

                Debug.Log("driver camera");
                DriverCamera = DriverCameras[2];

                Door1 = Bus3Doors[0];
                Door2 = Bus3Doors[1];
                break;
                     
        }

        // Static fields keep their values across scene loads; without this reset a flag such as
        // isLevelUp left from the last level would show the clear screen at once.
        CompleteBusStop = false;

        TopView = false ;
        CloseDoor = false;
        BusParked = false;

        isPause = false;
        isLevelUp = false;
        isLevelFailed = false;
        isSignalBroken = false;
        isAmbulanceBehind = false;
        divider_detected = false;

        countParkingTime = false;

        // The screens start hidden; FixedUpdate shows them when the matching flag is set.
        PauseScreen.SetActive(false);
        LevelClearScreen.SetActive(false);
        LevelClearScreen.SetActive(false);

        SignalBreakNotification.SetActive(false);
        ShowDriverCamera = false;


    }
    void OnApplicationQuit()
    {
        // The running score lives in PlayerPrefs under bus_simulation_score and is zeroed when the
        // app quits, so each session starts from zero.
        PlayerPrefs.SetInt("bus_simulation_score", 0);
    }

    void OnApplicationPause()
    {
        // Unity sends the pause message when the app is paused, as when a mobile app goes to the
        // background, so the score is zeroed then too.
        PlayerPrefs.SetInt("bus_simulation_score", 0);
    }

    void Update()
    { 
    
    }
	// Update is called once per frame
	void FixedUpdate ()
    {
        // Runs once per physics step and does all per-level bookkeeping; the labels are refreshed
        // from PlayerPrefs every step, so a bonus saved below shows up on the next step.
        Score_Object.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("bus_simulation_score").ToString();
        Total_score.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("bus_simulation_score").ToString();
        // Reloading score from PlayerPrefs each step keeps it equal to the stored total, so the
        // bonus below is added to the saved value and not to an older copy.
        score = PlayerPrefs.GetInt("bus_simulation_score");

        // This runs once per completion, since islevelcompleted is cleared at the end. Reward
        // bands go by seconds left: (240,300], (180,240], (120,180] and (0,120]. If the time is
        // outside all of them, the last score_value is added again. For example, 200 s left on
        // level index 7 adds 200. The band is the cleared level's: selected_level has already
        // moved on to the next one.
        if (islevelcompleted == true)
        {

            Debug.Log("isLevelUp");
            // A level index below 0 or above 19 matches no band and adds nothing; each group of
            // five levels has its own reward table.
            int clearedLevel = LevelSelectionManager.selected_level - 1;
            if (clearedLevel >= 0 && clearedLevel <= 4)
            {

                if (LevelTimer.missionTime > 240 && LevelTimer.missionTime <= 300)
                {

                    score_value = 100;
                }

                if (LevelTimer.missionTime > 180 && LevelTimer.missionTime <= 240)
                {

                    score_value = 60;

                }

                if (LevelTimer.missionTime > 120 && LevelTimer.missionTime <= 180)
                {

                    score_value = 40;

                }

                if (LevelTimer.missionTime > 0 && LevelTimer.missionTime <= 120)
                {

                    score_value = 20;

                }

                score += score_value;

                PlayerPrefs.SetInt("bus_simulation_score", score);


            }

            if (clearedLevel >= 5 && clearedLevel <= 9)
            {

                if (LevelTimer.missionTime > 240 && LevelTimer.missionTime <= 300)
                {

                    score_value = 250;
                }

                if (LevelTimer.missionTime > 180 && LevelTimer.missionTime <= 240)
                {

                    score_value = 200;

                }

                if (LevelTimer.missionTime > 120 && LevelTimer.missionTime <= 180)
                {

                    score_value = 150;

                }

                if (LevelTimer.missionTime > 0 && LevelTimer.missionTime <= 120)
                {

                    score_value = 100;

                }

                score += score_value;

                PlayerPrefs.SetInt("bus_simulation_score", score);

            }

            if (clearedLevel >= 10 && clearedLevel <= 14)
            {

                if (LevelTimer.missionTime > 240 && LevelTimer.missionTime <= 300)
                {

                    score_value = 500;
                }

                if (LevelTimer.missionTime > 180 && LevelTimer.missionTime <= 240)
                {

                    score_value = 400;

                }

                if (LevelTimer.missionTime > 120 && LevelTimer.missionTime <= 180)
                {

                    score_value = 350;

                }

                if (LevelTimer.missionTime > 0 && LevelTimer.missionTime <= 120)
                {

                    score_value = 250;

                }

                score += score_value;

                PlayerPrefs.SetInt("bus_simulation_score", score);

            }

            if (clearedLevel >= 15 && clearedLevel <= 19)
            {

                if (LevelTimer.missionTime > 240 && LevelTimer.missionTime <= 300)
                {

                    score_value = 750;
                }

                if (LevelTimer.missionTime > 180 && LevelTimer.missionTime <= 240)
                {

                    score_value = 650;

                }

                if (LevelTimer.missionTime > 120 && LevelTimer.missionTime <= 180)
                {

                    score_value = 550;

                }

                if (LevelTimer.missionTime > 0 && LevelTimer.missionTime <= 120)
                {

                    score_value = 500;

                }

                Debug.Log("score"+score);
                score += score_value;
                Debug.Log("score" + score);
                PlayerPrefs.SetInt("bus_simulation_score", score);

            }
            // Cleared so the bonus is added once; CompleteLevel sets it again only on the next
            // completion.
            islevelcompleted = false ;

        
        }
        // Unity reports the Android back button as Escape; is_promt_activated hides the touch
        // controls further down until the prompt is dismissed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Promtscreen.SetActive(true);
             is_promt_activated = true;
            // Clears any earlier exit answer so the new prompt starts with none recorded.
            MainMenuScript.is_menu_exit_clicked = false;
        }




        if (MainMenuScript.is_promt_no_clicked)
        {
            Debug.Log("promt no clicked");
            Promtscreen.SetActive(false);
            is_promt_activated = false;
            // Consumed here so the dismissal is handled once per click.
            MainMenuScript.is_promt_no_clicked = false;
        }

        if (BusParked)
        {
            // At alighting stops only passengers whose BusStopId matches the stop stay visible; at
            // boarding-only stops every interior passenger is hidden.
            if (AllBusStop[currentBusstopNumber].GetComponent<ParkingInfo>().parking_type == ParkingType.Alighting || AllBusStop[currentBusstopNumber].GetComponent<ParkingInfo>().parking_type == ParkingType.Both)
            {

                
                for (int i = 0; i < InsidePassengers.Length; i++)
                {

                    if (InsidePassengers[i].GetComponent<PassengerAI>().BusStopId == AllBusStop[currentBusstopNumber].GetComponent<ParkingInfo>().BusStopId)
                    {
                        // getdownonce keeps rising across steps while parked, so only the first
                        // match on the first parked step is shown and sent out: with two
                        // passengers for this stop, the first takes it to 1 and starts
                        // GetdownFromBus, the second takes it to 2 and is skipped.
                        getdownonce++;
                        if (getdownonce == 1)
                        {
                            InsidePassengers[i].SetActive(true);

                            StartCoroutine(GetdownFromBus(3.0f,InsidePassengers[i]));

                        }

                    }
                    else
                    {
                        InsidePassengers[i].SetActive(false);
                    }
                }
            }
            else
            {

                if (InsidePassengers.Length > 0)
                {

                    for (int i = 0; i < InsidePassengers.Length; i++)
                    {
                        InsidePassengers[i].SetActive(false);
                    }
                }
            }
        
        }else
        {

            // Reset whenever the bus is not parked, so the next stop can release a passenger
            // again.
            getdownonce = 0;
        }

        // CompleteBusStop is set further down from CloseDoor, so a finished stop is counted on the
        // following step.
        if (CompleteBusStop)
        {
            CompleteBusStop = false;
            BusStopCompleted++;
            if (BusStopCompleted == NumberOfBusStop)
            {

                // Advancing selected_level here, before the bonus is scored, is why the scoring
                // block looks back one level.
                LevelSelectionManager.selected_level++;

                // Unlocks one more level only when the new index has reached the unlocked count,
                // and saves it: finishing index 2 with UnlockedLevelNumber 3 makes selected_level
                // 3, 3 <= 3, so it becomes 4; replaying an older level leaves it unchanged.
                if (LevelSelectionManager.UnlockedLevelNumber <= LevelSelectionManager.selected_level)
                {

                    LevelSelectionManager.UnlockedLevelNumber++;
                    PlayerPrefs.SetInt("BusSimulator2015_UnlockedLevel", LevelSelectionManager.UnlockedLevelNumber);
                }

                // The two-second wait delays the clear screen and the score.
                StartCoroutine(CompleteLevel(2.0f));

            }
        }

        // Driver view swaps the back camera for the driver camera and the back arrow for the front
        // one; when parked, the block further down turns the back camera on again in the same
        // step.
        if (ShowDriverCamera)
        {
            DriverCamera.SetActive(true);
            BusBackCamera.SetActive(false);

            FrontArrow.SetActive(true);
            BackArrow.SetActive(false);


        }
        else
        {
            DriverCamera.SetActive(false);
            BusBackCamera.SetActive(true);
            FrontArrow.SetActive(false);
            BackArrow.SetActive(true);

        }


        if (isPause)
        {
            PauseScreen.SetActive(true);
           
        }
        if (!isPause)
        {
            PauseScreen.SetActive(false);
        }

        if (isLevelUp)
        {
            // The scene named Level20 is treated as the last level and shows the game-complete
            // screen instead of the clear screen.
            if (Application.loadedLevelName == "Level20")
            {

                GameCompleteScreen.SetActive(true);
               
            }
            else
            {
                LevelClearScreen.SetActive(true);
            }

        }
        if (isLevelFailed)
        {
            LevelFaileScreen.SetActive(true);
        }

        // divider_detected latches on the first wrong-lane step and is cleared only in Start, so
        // the wrong-side warning and its damage happen once per level.
        if (MoveBus.is_wrongLane == true)
        {
            if (!divider_detected)
            {
                divider_detected = true;
            
                divider_detected_time = true ;
            }
        }
        // The else branch hides the panel only when neither flag is set; once divider_detected has
        // latched that does not happen again this level, and WrongSignalBrakeMessage is what hides
        // it.
        if (isSignalBroken || divider_detected)
        {

            if (isSignalBroken)
            {
                SignalBreakNotification.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Crossed Red Signal. Damage - 10%";
                SignalBreakNotification.SetActive(true);
                // While isSignalBroken stays true, each step rewrites the text and starts another
                // HideSignalBrakeMessage; the first one to finish clears the flag.
                StartCoroutine(HideSignalBrakeMessage(5.0f));
            }

            if (divider_detected && divider_detected_time)
            {
                // Cleared first so the text and the health loss in WrongSignalBrakeMessage are
                // started once.
                divider_detected_time = false;
                SignalBreakNotification.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Wrong Side Travelling. Damage -10%";
                SignalBreakNotification.SetActive(true);
                StartCoroutine(WrongSignalBrakeMessage(2.0f));
            }
        }
        else
        {
            SignalBreakNotification.SetActive(false);
        }

        if (isAmbulanceBehind)
        {
            AmbulanceNotification.SetActive(true);
        }
        else
        {
            AmbulanceNotification.SetActive(false);
        }

        // The request becomes a completed stop; the doors close after half a second, and CloseGate
        // clears BusParked one second after that.
        if (CloseDoor)
        {
            CloseDoor = false;
            CompleteBusStop = true;
            StartCoroutine(CloseGate(0.5f));
        }





        // While parked the back camera frames the bus from the front-angle point of its group at
        // distance 5, height 1; with an empty FrontAngleTransform the loop does not run and the
        // camera keeps its last target.
        if (BusParked)
        {
            DriverCamera.SetActive(false);
            BusBackCamera.SetActive(true);
            for (int i = 0; i < FrontAngleTransform.Length; i++)
            {
                if (ActiveBusNumber > 0 && ActiveBusNumber < 5)
                {

                    BusBackCamera.GetComponent<SmoothFollow>().target = FrontAngleTransform[0];
                }
                else if (ActiveBusNumber > 4 && ActiveBusNumber < 9)
                {

                    Debug.Log("front angle");
                    BusBackCamera.GetComponent<SmoothFollow>().target = FrontAngleTransform[1];
                }
                else
                {
                    BusBackCamera.GetComponent<SmoothFollow>().target = FrontAngleTransform[2];
                }
            }
            BusBackCamera.GetComponent<SmoothFollow>().distance = 5;
            BusBackCamera.GetComponent<SmoothFollow>().height = 1;

        }
        else
        {
            // Driving views: top view sits close and high (distance 2, height 5), the normal chase
            // view further back and lower (9, 3).
            if (TopView)
            {
                BusBackCamera.GetComponent<SmoothFollow>().distance = 2;
                BusBackCamera.GetComponent<SmoothFollow>().height = 5;
            }
            else
            {
                BusBackCamera.GetComponent<SmoothFollow>().distance = 9;
                BusBackCamera.GetComponent<SmoothFollow>().height = 3;
            }

            // Any ActiveBusNumber outside 1-8 falls through to the school bus transform at index
            // 2.
            if (ActiveBusNumber > 0 && ActiveBusNumber < 5)
            {

                BusBackCamera.GetComponent<SmoothFollow>().target = BusTransform[0];
            }
            else if (ActiveBusNumber > 4 && ActiveBusNumber < 9)
            {

                BusBackCamera.GetComponent<SmoothFollow>().target = BusTransform[1];

            }
            else
            {
                BusBackCamera.GetComponent<SmoothFollow>().target = BusTransform[2];
            }

        }

        // The two conditions are exact opposites, so each step either hides or shows the touch
        // controls, HUD and level label. The TouchControl component on this object is switched
        // inside the HUD loop, so with an empty HUDElements it keeps its state.
        if (isPause || isLevelFailed || isLevelUp || BusParked || is_promt_activated)
        {
            TouchControl.SetActive(false);
            for (int i = 0; i < HUDElements.Length; i++)
            {
                HUDElements[i].SetActive(false);
                GetComponent<TouchControl>().enabled = false;
            }
            Level_number.GetComponent<MeshRenderer>().enabled = false;
        }

        if (!isPause && !isLevelFailed && !isLevelUp && !BusParked && !is_promt_activated )
        {

            TouchControl.SetActive(true);
            for (int i = 0; i < HUDElements.Length; i++)
            {
                HUDElements[i].SetActive(true);
                GetComponent<TouchControl>().enabled = true;

            }
            Level_number.GetComponent<MeshRenderer>().enabled = true;
        }

        // Both rear sensors must report parked; the stop marker turns green at once, but BusParked
        // waits for the count below.
        if (BusCollision.LeftBackParked && BusCollision.RightBackParked )
        {
            ParkingInfo.tunrGreen = true;
            if (AllBusStop[currentBusstopNumber].GetComponent<ParkingInfo>().PassengerBoarded != AllBusStop[currentBusstopNumber].GetComponent<ParkingInfo>().NumberOfPassengers)
            {
                // i grows only while the stop still has passengers to board; if all have boarded
                // before the wait starts, the wait never begins and the bus is not parked there.
                i++;
            }
            if (i == 1)
            {
                countParkingTime = true;
            }
            if (countParkingTime == true)
            {
                parkWaitingTime++;

            }

            // After 81 counted steps BusParked is set, the doors open one second later and the
            // counter resets; i is past 1 by then, so no new wait starts until the bus leaves and
            // i returns to 0.
            if (parkWaitingTime > 80 && BusCollision.LeftBackParked && BusCollision.RightBackParked)
            {

                BusParked = true;

                StartCoroutine(OpenGate(1.0f));
                parkWaitingTime = 0;
                countParkingTime = false ;
             
            }
     
        }
        else
        {
            ParkingInfo.tunrGreen = false;
            // Leaving the spot resets the count and i but not countParkingTime, so a wait already
            // begun restarts from zero on return.
            parkWaitingTime = 0;
            i = 0;
        }
        // The SoundManager object is looked up by name every step and its component follows the
        // sound setting.
        if (SoundOnOff.is_sound_playing)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().enabled = true;
        }
        else
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().enabled = false;

        }

        // Hides passengers that do not belong to the chosen bus type; FindGameObjectsWithTag
        // returns only active objects, so ones already hidden are not found again.
        if (ActiveBusNumber != 9)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("BoardingPassenger"))
            {
                if (g.name == "School girl")
                {
                    g.SetActive(false);
                }
            }
        }
        else
        {

            foreach (GameObject g in GameObject.FindGameObjectsWithTag("BoardingPassenger"))
            {
                if (g.name.Contains("MalePassenger") || g.name.Contains("FemalePassenger"))
                {
                    g.SetActive(false);
                }
            }
        }

       }

    /// <summary>
    /// Relies on Start having picked Door1 and Door2; the timer is the delay before the open
    /// animations play.
    /// </summary>
    IEnumerator OpenGate(float timer)
    {
        yield return new WaitForSeconds(timer);
       
        
        Door1.animation.Play("Door1Anim");
        Door2.animation.Play("Door2Anim");



    }
    /// <summary>
    /// Clearing BusParked after the close animations ends the stop: LevelTimer resumes counting,
    /// the controls return and the chase camera is restored.
    /// </summary>
    IEnumerator CloseGate(float timer)
    {
        yield return new WaitForSeconds(timer);

        

        Door1.animation.Play("Door1CloseAnim");
        Door2.animation.Play("Door2CloseAnim");

       yield return new WaitForSeconds(1f);
       BusParked = false;

    }
    /// <summary>
    /// isLevelUp stops the timer and shows the clear screen. The check below holds when this
    /// completion has just unlocked the next level, for example selected_level 3 with
    /// UnlockedLevelNumber 4 gives 4 &lt;= 4.
    /// </summary>
    IEnumerator CompleteLevel(float timer)
    {
        yield return new WaitForSeconds(timer);
      
        isLevelUp = true;

        if(LevelSelectionManager.UnlockedLevelNumber <= LevelSelectionManager.selected_level+1  )
        {


            // For certain newly unlocked numbers a prompt sprite slides in and is sent back after
            // three seconds, five for 17; other numbers show no prompt.
            if (LevelSelectionManager.UnlockedLevelNumber == 8)
            {
                GameObject.Find("Promt").GetComponent<tk2dSprite>().spriteId = 4;
                GameObject.Find("Promt").animation.Play("Promt_move_forward");
                // Started by method name, which is how the float delay reaches
                // Primt_animation_end.
                StartCoroutine("Primt_animation_end", 3.0f);

            }
            else if (LevelSelectionManager.UnlockedLevelNumber == 10)
            {
                GameObject.Find("Promt").GetComponent<tk2dSprite>().spriteId = 7;
                GameObject.Find("Promt").animation.Play("Promt_move_forward");
                StartCoroutine("Primt_animation_end", 3.0f);
            }
            else if (LevelSelectionManager.UnlockedLevelNumber == 12)
            {
                GameObject.Find("Promt").GetComponent<tk2dSprite>().spriteId = 5;
                GameObject.Find("Promt").animation.Play("Promt_move_forward");
                StartCoroutine("Primt_animation_end", 3.0f);
            }

            else if (LevelSelectionManager.UnlockedLevelNumber == 15)
            {
                GameObject.Find("Promt").GetComponent<tk2dSprite>().spriteId = 6;
                GameObject.Find("Promt").animation.Play("Promt_move_forward");
                StartCoroutine("Primt_animation_end", 3.0f);
            }
            else if (LevelSelectionManager.UnlockedLevelNumber == 17)
            {
                GameObject.Find("Promt").GetComponent<tk2dSprite>().spriteId = 2;
                GameObject.Find("Promt").animation.Play("Promt_move_forward");
                StartCoroutine("Primt_animation_end", 5.0f);
            }
            else if (LevelSelectionManager.UnlockedLevelNumber == 19)
            {
                GameObject.Find("Promt").GetComponent<tk2dSprite>().spriteId = 3;
                GameObject.Find("Promt").animation.Play("Promt_move_forward");
                StartCoroutine("Primt_animation_end", 3.0f);
            }

        }

        // Set last, after the wait, so the bonus for this level is added on the next FixedUpdate.
        islevelcompleted = true;

        is_level_up = true;

    }
    IEnumerator Primt_animation_end(float time)
    {

        yield return new WaitForSeconds(time);

        GameObject.Find("Promt").animation.Play("Promt_move_downward");
    }
    IEnumerator HideSignalBrakeMessage(float timer)
    {
        yield return new WaitForSeconds(timer);

        // Clearing the flag lets FixedUpdate hide the notice, unless divider_detected is also set.
        isSignalBroken = false;

    }

    IEnumerator WrongSignalBrakeMessage(float timer)
    {

        yield return new WaitForSeconds(timer);

        // The wrong-side penalty: ten points off the shared health value, applied two seconds
        // after the notice appears.
        BusHealth.bus_health -= 10;

        SignalBreakNotification.SetActive(false);

    }

    IEnumerator GetdownFromBus(float timer, GameObject passenger)
    {

        yield return new WaitForSeconds(timer);

        // Sets the passenger's PassengerAI state to Exit once the delay from the call in
        // FixedUpdate has passed.
        passenger.GetComponent<PassengerAI>().passengerState = PassengerState.Exit;
    }


}
