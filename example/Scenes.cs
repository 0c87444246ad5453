// The engine's part that scenes play: one builder per scene the game uses, registered with the
// engine stand-in by name. Each makes only the objects and fields that the scripts read, with
// placeholder art (blank textures, empty clips, plain materials).
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Level1 through Level20 all use the one Level builder, so every level scene holds the same
	/// objects.
	/// </summary>
	public static void Register () {
		Host.Register ("Splash", Splash);
		Host.Register ("MainMenu", MainMenu);
		Host.Register ("SelectionScreen", Selection);
		for (int n = 1; n <= 20; n++) {
			Host.Register ("Level" + n, Level);
		}
	}

	/// <summary>Delivers a contact to the named object from the named other collider, as the physics would.</summary>
	public static void Contact (string receiver, string message, string other) {
		// Both names must match active objects, since Find skips inactive ones and a miss leaves
		// null here, which throws. If other has no Collider, the receiver gets null.
		GameObject.Find (receiver).SendMessage (message, GameObject.Find (other).GetComponent<Collider> ());
	}

	public static GameObject Make (string name, GameObject parent = null) {
		GameObject g = new GameObject (name);
		if (parent != null) {
			// A new object starts at the world origin, and setting parent keeps its world
			// position. Under a moved parent it therefore gets a local offset that cancels the
			// parent's, so set localPosition after this call to place it relative to the parent.
			g.transform.parent = parent.transform;
		}
		return g;
	}

	// An object that the physics can touch.
	static GameObject Solid (string name, GameObject parent, string tag = "Untagged") {
		GameObject g = Make (name, parent);
		g.AddComponent<BoxCollider> ();
		g.tag = tag;
		return g;
	}

	static GameObject Sprite (string name, GameObject parent, int spriteId = 0) {
		GameObject g = Make (name, parent);
		g.AddComponent<tk2dSprite> ().spriteId = spriteId;
		return g;
	}

	static GameObject Text (string name, GameObject parent) {
		GameObject g = Make (name, parent);
		g.AddComponent<tk2dTextMesh> ();
		g.AddComponent<MeshRenderer> ();
		return g;
	}

	static GameObject Animated (string name, GameObject parent = null, string tag = "Untagged") {
		GameObject g = Solid (name, parent, tag);
		g.AddComponent<Animation> ();
		return g;
	}

	/// <summary>
	/// pixelInset is x, y, width and height, so each button covers 100 by 100 pixels from its
	/// corner; Accelerate at 680, 20 spans 680 to 780 and 20 to 120.
	/// </summary>
	static GUITexture Button (string name, GameObject parent, float x, float y) {
		GUITexture t = Make (name, parent).AddComponent<GUITexture> ();
		t.pixelInset = new Rect (x, y, 100, 100);
		return t;
	}

	static void Splash () {
		GameObject splash = Make ("Splash");
		splash.AddComponent<SplashBehaviour> ();
		splash.AddComponent<ShowBanner> ();
	}

	static void MainMenu () {
		GameObject menu = Make ("MainMenu");
		MainMenuScript script = menu.AddComponent<MainMenuScript> ();
		script.SplashScreen = Make ("SplashScreen", menu);
		script.CreditScreen = Make ("CreditScreen", menu);
		script.InstructionScreen = Make ("InstructionScreen", menu);
		script.OptionScreen = Make ("OptionScreen", menu);
		script.Leaderboard = Make ("Leaderboard", menu);
		script.Promtscreen = Make ("Promtscreen", menu);
		// Starts hidden, so Find and SendMessage pass it over until it is shown.
		script.Promtscreen.SetActive (false);
		script.SoundButton = Sprite ("SoundButton", menu, 6);
		script.MusicButton = Sprite ("MusicButton", menu, 6);
		SoundOnOff settings = menu.AddComponent<SoundOnOff> ();
		settings.sound = script.SoundButton;
		settings.music = script.MusicButton;
		menu.AddComponent<ShowBanner> ();
	}

	static void Selection () {
		GameObject root = Make ("SelectionScreen");
		SelectionScreen screen = root.AddComponent<SelectionScreen> ();
		screen.BusSelectionScreen = Make ("BusSelectionScreen", root);
		screen.LevelSelectionScreen = Make ("LevelSelectionScreen", root);
		screen.Promtscreen = Make ("Promtscreen", root);
		screen.Promtscreen.SetActive (false);

		BusSelectionManager buses = screen.BusSelectionScreen.AddComponent<BusSelectionManager> ();
		buses.SelectedBusImage = Sprite ("SelectedBusImage", screen.BusSelectionScreen);
		buses.BusUnlockPrompt = Make ("BusUnlockPrompt", screen.BusSelectionScreen);
		buses.UnlockBusText = Text ("UnlockBusText", buses.BusUnlockPrompt);
		// Sprite ids run in three bands by index: selected 20 + i, unselected 30 + i, locked 40 +
		// i, so Bus3 (i = 2) uses 22, 32 and 42.
		buses.allBusButton = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			GameObject button = Solid ("Bus" + (i + 1), screen.BusSelectionScreen);
			button.AddComponent<tk2dSprite> ();
			button.AddComponent<tk2dButton> ().audioSource = button.AddComponent<AudioSource> ();
			BusStatus status = button.AddComponent<BusStatus> ();
			status.locked = true;
			status.selectedID = 20 + i;
			status.unselectedID = 30 + i;
			status.lockedID = 40 + i;
			buses.allBusButton[i] = button;
		}
		SwipeVsTap swipe = screen.BusSelectionScreen.AddComponent<SwipeVsTap> ();
		// Reads slots filled by the loop above; before it they are null.
		swipe.Bus1 = buses.allBusButton[0];
		swipe.Bus2 = buses.allBusButton[1];
		swipe.Bus3 = buses.allBusButton[2];

		LevelSelectionManager levels = screen.LevelSelectionScreen.AddComponent<LevelSelectionManager> ();
		levels.speed = 5;
		levels.RootLevel = Make ("RootLevel", screen.LevelSelectionScreen);
		levels.LeftArrow = Make ("LeftArrow", screen.LevelSelectionScreen);
		levels.RightArrow = Make ("RightArrow", screen.LevelSelectionScreen);
		levels.NextButton = Make ("NextButton", screen.LevelSelectionScreen);
		// Twenty buttons, as many as the level scenes registered. Each has children named
		// LevelText and Glow, so Find on either name gives the first active one made.
		levels.AllLevelButtons = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			GameObject button = Sprite ("LevelButton" + (i + 1), levels.RootLevel);
			button.AddComponent<tk2dButton> ();
			LevelStatus status = button.AddComponent<LevelStatus> ();
			status.locked = true;
			status.LevelText = Make ("LevelText", button);
			status.Glow = Make ("Glow", button);
			levels.AllLevelButtons[i] = button;
		}
	}

	// One bus of each kind: 1 single deck, 2 double deck, 3 school bus.
	static GameObject Bus (int kind, GameControlManager manager) {
		GameObject bus = Solid ("Bus" + kind, null, "PlayerBus");
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<BusCollision> ();
		bus.AddComponent<TrafficRule> ();
		MoveBus move = bus.AddComponent<MoveBus> ();
		move.EngineTorque = 300;
		move.MaxForwardSpeed = 60;
		move.MaxReverseSpeed = -20;
		move.HandelingCapacity = 30;
		GameObject wheels = Make ("Wheels", bus);
		GameObject body = Make ("Body", bus);
		body.AddComponent<MeshRenderer> ().sharedMaterials = new Material[] { new Material (), new Material (), new Material () };
		move.SteeringWheel1 = Make ("CabinSteeringWheel", body);
		move.FL_Wheel = Make ("FL", wheels).AddComponent<WheelCollider> ();
		move.FR_Wheel = Make ("FR", wheels).AddComponent<WheelCollider> ();
		move.RL_Wheel = Make ("RL", wheels).AddComponent<WheelCollider> ();
		move.RR_Wheel = Make ("RR", wheels).AddComponent<WheelCollider> ();
		move.FL_WheelTransform = Make ("FL_Mesh", wheels).transform;
		move.FR_WheelTransform = Make ("FR_Mesh", wheels).transform;
		move.RL_WheelTransform = Make ("RL_Mesh", wheels).transform;
		move.RR_WheelTransform = Make ("RR_Mesh", wheels).transform;
		Solid ("RearTrigger", bus).AddComponent<BusBackCheckTraffic> ();

		// kind must be 1 to 3: n indexes the three-slot arrays Level allocates, and any kind but 1
		// or 2 is set up as the school bus.
		int n = kind - 1;
		manager.AllBus[n] = bus;
		manager.DriverCameras[n] = Make ("DriverCamera", bus);
		manager.AllBackArrow[n] = Make ("BackArrow", bus);
		manager.AllFrontArrow[n] = Make ("FrontArrow", bus);
		manager.BusTransform[n] = bus.transform;
		manager.FrontAngleTransform[n] = Make ("FrontAngle", bus).transform;
		GameObject[] doors = { Animated ("Door1", body), Animated ("Door2", body) };
		GameObject door = Solid ("BoardingPoint", bus);
		door.transform.localPosition = new Vector3 (-1.5f, 0, 2);
		GameObject inside = Solid ("InsideBus", bus);
		Solid ("OutsideBus", bus).transform.localPosition = new Vector3 (-2.5f, 0, 2);
		// This passenger shares the name School girl with the student Level later puts at the
		// stop, so Find on that name returns this one while it is active.
		GameObject passenger = Animated (kind == 3 ? "School girl" : "InsidePassenger", bus, "AlightingPassenger");
		PassengerAI ai = passenger.AddComponent<PassengerAI> ();
		ai.WalkingSpeed = 0.02f;
		GameObject[] insidePassengers = { passenger };
		if (kind == 1) {
			manager.singleDeckBusBody = body;
			manager.Bus1Doors = doors;
			manager.Bus1Insidepassenger = insidePassengers;
		} else if (kind == 2) {
			manager.doubleDeckBusBody = body;
			manager.Bus2Doors = doors;
			manager.Bus2Insidepassenger = insidePassengers;
		} else {
			manager.SchoolBusBody = body;
			manager.Bus3Doors = doors;
			manager.schoolbusinsidepassenger = insidePassengers;
		}
		boardingPoints[n] = door.transform;
		insideBus[n] = inside;
		insideAngles[n] = inside.transform;
		return bus;
	}

	/// <summary>
	/// Shared by every PassengerAI of a level. Level allocates fresh three-slot arrays before
	/// building buses, and Bus fills slot kind - 1; being static, they hold only the latest level
	/// built.
	/// </summary>
	static Transform[] boardingPoints;
	static GameObject[] insideBus;
	static Transform[] insideAngles;

	/// <summary>
	/// localPosition is set after parenting, so (-4, 0, 2) is relative to parent. BoardingPoints,
	/// InsideBus and InsideBusAngle are left for the caller to set.
	/// </summary>
	static PassengerAI Passenger (string name, string tag, GameObject parent, GameObject stop) {
		GameObject g = Animated (name, parent, tag);
		g.transform.localPosition = new Vector3 (-4, 0, 2);
		PassengerAI ai = g.AddComponent<PassengerAI> ();
		ai.WalkingSpeed = 0.02f;
		ai.AllBusStop = new GameObject[] { stop };
		return ai;
	}

	/// <summary>
	/// side is the x offset from the traffic system. Each post gets a SignalStop-tagged collider,
	/// named after it plus Stop, 5 back on local z.
	/// </summary>
	static SignalPost Post (string name, GameObject system, float side) {
		GameObject g = Make (name, system);
		g.transform.localPosition = new Vector3 (side, 0, 0);
		SignalPost post = g.AddComponent<SignalPost> ();
		post.GreenOn = new Material { name = "GreenOn" };
		post.GreenOff = new Material { name = "GreenOff" };
		post.YellowOn = new Material { name = "YellowOn" };
		post.YellowOff = new Material { name = "YellowOff" };
		post.RedOn = new Material { name = "RedOn" };
		post.RedOff = new Material { name = "RedOff" };
		post.GreenLight = Make ("polySurface1", g);
		post.YellowLight = Make ("YellowLamp", g);
		post.RedLight = Make ("RedLamp", g);
		post.GreenLight.AddComponent<MeshRenderer> ();
		post.YellowLight.AddComponent<MeshRenderer> ();
		post.RedLight.AddComponent<MeshRenderer> ();
		Solid (name + "Stop", g, "SignalStop").transform.localPosition = new Vector3 (0, 0, -5);
		return post;
	}

	static void Level () {
		GameObject gameManager = Make ("GameManager");
		GameControlManager manager = gameManager.AddComponent<GameControlManager> ();
		manager.AllBus = new GameObject[3];
		manager.DriverCameras = new GameObject[3];
		manager.AllBackArrow = new GameObject[3];
		manager.AllFrontArrow = new GameObject[3];
		manager.BusTransform = new Transform[3];
		manager.FrontAngleTransform = new Transform[3];
		boardingPoints = new Transform[3];
		insideBus = new GameObject[3];
		insideAngles = new Transform[3];
		for (int kind = 1; kind <= 3; kind++) {
			Bus (kind, manager);
		}
		// Walks AllBus, so it must follow the loop that builds all three buses; each bus yields
		// its inside passenger.
		foreach (GameObject bus in manager.AllBus) {
			foreach (PassengerAI ai in bus.GetComponentsInChildren<PassengerAI> ()) {
				ai.BoardingPoints = boardingPoints;
				ai.InsideBus = insideBus;
				ai.InsideBusAngle = insideAngles;
			}
		}
		manager.singleDeckBusTextures = new Texture2D[] { new Texture2D (4, 4), new Texture2D (4, 4), new Texture2D (4, 4), new Texture2D (4, 4) };
		manager.doubleDeckBusTextures = new Texture2D[] { new Texture2D (4, 4), new Texture2D (4, 4), new Texture2D (4, 4), new Texture2D (4, 4) };
		manager.SchoolBusTexture = new Texture2D (4, 4);

		GameObject mainCamera = Make ("Main Camera");
		mainCamera.AddComponent<SmoothFollow> ().heightDamping = 2;
		mainCamera.GetComponent<SmoothFollow> ().rotationDamping = 3;
		manager.BusBackCamera = mainCamera;
		Make ("HUD_Camera");
		SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
		sound.crash = new AudioClip ();
		sound.engine = new AudioClip ();
		sound.wineffect = new AudioClip ();
		sound.loseeffect = new AudioClip ();
		sound.bumpclip = new AudioClip ();
		sound.Idleclip = new AudioClip ();
		SoundOnOff settings = Make ("SoundSettings").AddComponent<SoundOnOff> ();
		settings.sound = Sprite ("SoundButton", settings.gameObject, 6);
		settings.music = Sprite ("MusicButton", settings.gameObject, 6);

		TouchControl touch = gameManager.AddComponent<TouchControl> ();
		manager.TouchControl = Make ("TouchControls");
		// Brake sits 120 pixels left of Accelerate, so their 100-wide rects do not overlap (560 to
		// 660, 680 to 780); Gear is above Accelerate at 200 to 300.
		touch.Accelerate = Button ("Accelerate", manager.TouchControl, 680, 20);
		touch.Brake = Button ("Brake", manager.TouchControl, 560, 20);
		touch.Gear = Button ("Gear", manager.TouchControl, 680, 200);
		touch.ForwarGear = new Texture2D (4, 4);
		touch.ReverseGear = new Texture2D (4, 4);

		GameObject hud = Make ("HUD");
		manager.HUDElements = new GameObject[] { hud };
		GameObject wheel = Make ("SteeringWheel", hud);
		wheel.AddComponent<SteeringWheel> ().wheelTexture = new Texture2D (256, 256);
		wheel.AddComponent<SteeringControl> ().wheel = new Texture2D (256, 256);
		GameObject needle = Make ("Needle", hud);
		needle.AddComponent<SpeedoMeter> ().SpeedText = Text ("SpeedText", hud);
		GameObject timer = Text ("Timer", null);
		timer.AddComponent<Blink> ();
		// Finds the tk2dTextMesh that Text added, so Text must run first.
		timer.AddComponent<LevelTimer> ().timerText = timer.GetComponent<tk2dTextMesh> ();

		manager.PauseScreen = Make ("PauseScreen");
		manager.LevelClearScreen = Make ("LevelClearScreen");
		manager.LevelFaileScreen = Make ("LevelFaileScreen");
		manager.GameCompleteScreen = Make ("GameCompleteScreen");
		manager.Promtscreen = Make ("Promtscreen");
		manager.AmbulanceNotification = Make ("AmbulanceNotification");
		manager.SignalBreakNotification = Make ("SignalBreakNotification");
		Text ("NotificationText", manager.SignalBreakNotification);
		// Only these three start hidden; the pause, level-clear and notification screens stay
		// active and reachable by Find.
		manager.LevelFaileScreen.SetActive (false);
		manager.GameCompleteScreen.SetActive (false);
		manager.Promtscreen.SetActive (false);
		// Made under LevelClearScreen, so hiding that screen hides them from Find and SendMessage
		// too.
		manager.Score_Object = Text ("Score", manager.LevelClearScreen);
		manager.Total_score = Text ("TotalScore", manager.LevelClearScreen);
		manager.Level_number = Make ("LevelNumber");
		manager.Level_number.AddComponent<TextMesh> ();
		manager.Level_number.AddComponent<MeshRenderer> ();
		Sprite ("Promt", null).AddComponent<Animation> ();
		Animated ("Passengerkilled");

		GameObject stop = Make ("BusStop1");
		// Position is set before children are made. Each child, created at the origin, keeps that
		// world spot with local z -40 unless it sets localPosition afterwards.
		stop.transform.position = new Vector3 (0, 0, 40);
		ParkingInfo parking = stop.AddComponent<ParkingInfo> ();
		parking.NumberOfPassengers = 1;
		parking.BusParkingSpot = Make ("ParkingSpot", stop);
		parking.BusParkingSpot.AddComponent<MeshRenderer> ();
		parking.FrontCollider = Solid ("LeftFront", stop);
		parking.BackCollider = Solid ("LeftBack", stop);
		Solid ("RightBack", stop);
		Solid ("RightFront", stop);
		Solid ("BusStop", stop, "BusStop");
		PassengerAI boarding = Passenger ("MalePassenger", "BoardingPassenger", stop, stop);
		PassengerAI student = Passenger ("School girl", "BoardingPassenger", stop, stop);
		parking.PassengersToBoard = new GameObject[] { boarding.gameObject };
		parking.school_student = student.gameObject;
		// Passenger leaves these unset; they are the same arrays the buses' passengers got.
		foreach (PassengerAI ai in new PassengerAI[] { boarding, student }) {
			ai.BoardingPoints = boardingPoints;
			ai.InsideBus = insideBus;
			ai.InsideBusAngle = insideAngles;
		}
		manager.AllBusStop = new GameObject[] { stop };
		manager.NumberOfBusStop = 1;
		GameObject marker = Make ("StopMarker", stop);
		marker.AddComponent<MeshRenderer> ();
		marker.AddComponent<testRender> ();
		Solid ("SideCollider", null, "SideCollider");
		Solid ("Divider", null, "Divider");
		Solid ("SpeedBreaker", null, "SpeedBreaker");

		GameObject lights = Make ("TrafficSystem");
		lights.transform.position = new Vector3 (0, 0, 80);
		TrafficSignal signal = lights.AddComponent<TrafficSignal> ();
		// Kept equal to the two posts listed; the crossing below does the same.
		signal.NumberOfSingal = 2;
		signal.AllSignalPost = new GameObject[] { Post ("SignalPost1", lights, 5).gameObject, Post ("SignalPost2", lights, -5).gameObject };
		GameObject zebra = Make ("ZebraCrossing");
		TrafficSystemZebraCrossing crossing = zebra.AddComponent<TrafficSystemZebraCrossing> ();
		crossing.NumberOfSingal = 2;
		crossing.AllSignalPost = new GameObject[] { Post ("ZebraPost1", zebra, 5).gameObject, Post ("ZebraPost2", zebra, -5).gameObject };
		GameObject walker = Animated ("Pedestrian");
		walker.transform.rotation = Quaternion.Euler (0, 90, 0);
		WalkingPeopleAI people = walker.AddComponent<WalkingPeopleAI> ();
		people.ParentTrafficSystem = lights;
		// Index 1 is SignalPost2, the post at x -5; the 90-degree yaw above matches
		// start_rotation.
		people.SignalPost = signal.AllSignalPost[1];
		people.start_rotation = 90;
		Solid ("RoadEnd", null, "RoadEnd");
		Solid ("ROOTJ", null);

		GameObject train = Solid ("Train", null);
		train.AddComponent<TrainMovement> ();
		Solid ("Terminal1", null);
		Solid ("Terminal2", null);
		Solid ("sensor", null);
		Solid ("sensor2", null);
		for (int n = 1; n <= 2; n++) {
			GameObject gate = Make ("Gate" + n);
			RaiwayCrossingGate arms = gate.AddComponent<RaiwayCrossingGate> ();
			arms.Gate1 = Make ("Arm1", gate);
			arms.Gate2 = Make ("Arm2", gate);
		}
	}
}
