// The start: plays the engine's part from the splash scene to a cleared level 1. The scripts'
// own log lines are muted so that the walk through reads plainly.
using System;
using System.IO;
using UnityEngine;

public static class Program {

	static TextWriter say;

	public static void Main () {
		say = Console.Out;
		Console.SetOut (TextWriter.Null);
		Scenes.Register ();
		Host.Load ("Splash");
		say.WriteLine ("scene: " + Application.loadedLevelName);
		Host.Frame ();
		say.WriteLine ("banner asked: " + GSSdk.Instance.banner.shown + ", level asked: " + Application.loadedLevelName);
		Host.Frame ();
		say.WriteLine ("scene: " + Application.loadedLevelName + ", title panel shown: " + GameObject.Find ("SplashScreen").activeSelf);

		// The play button loads the selection screen; the bus and level buttons set their statics.
		Application.LoadLevel ("SelectionScreen");
		Host.Frame ();
		Host.Frame ();
		say.WriteLine ("scene: " + Application.loadedLevelName + ", buses unlocked: " + BusSelectionManager.unlockedBus + ", levels unlocked: " + LevelSelectionManager.UnlockedLevelNumber);
		BusSelectionManager.selected_bus = 1;
		SelectionScreen.isBusSelectionScreen = false;
		SelectionScreen.isLevelSelectionScreen = true;
		Host.Frame ();
		LevelSelectionManager.selected_level = 0;
		Host.Frame ();
		Application.LoadLevel ("Level1");
		Host.Frame ();
		Host.Frame ();
		say.WriteLine ("scene: " + Application.loadedLevelName + ", shown: " + GameObject.Find ("LevelNumber").GetComponent<TextMesh> ().text + ", timer: " + GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ().text);

		// Hold the accelerate button; the physics answers with the rear wheels' rpm.
		MoveBus bus = GameObject.FindGameObjectWithTag ("PlayerBus").GetComponent<MoveBus> ();
		Host.SetMouse (new Vector3 (730, 70, 0), true);
		for (int n = 0; n < 100; n++) {
			bus.RL_Wheel.rpm = bus.RR_Wheel.rpm = n;
			Host.Frame ();
		}
		say.WriteLine ("driving: speedometer " + GameObject.Find ("SpeedText").GetComponent<tk2dTextMesh> ().text + ", rear motor torque " + bus.RL_Wheel.motorTorque);
		Host.SetMouse (new Vector3 (730, 70, 0), false);
		bus.RL_Wheel.rpm = bus.RR_Wheel.rpm = 0;

		// The rear markers and the stop's trigger touch the bus until it counts as parked.
		int steps = 0;
		while (!GameControlManager.BusParked) {
			Scenes.Contact ("Bus1", "OnTriggerStay", "LeftBack");
			Scenes.Contact ("Bus1", "OnTriggerStay", "RightBack");
			Scenes.Contact ("Bus1", "OnTriggerStay", "BusStop");
			Host.Frame ();
			steps++;
		}
		say.WriteLine ("parked after " + steps + " steps");
		Host.Run (1.5f);
		Animation door = GameObject.Find ("Door1").animation;
		say.WriteLine ("doors: " + string.Join (", ", door.played));

		// The passenger walks to the door, climbs in and is counted.
		Scenes.Contact ("MalePassenger", "OnTriggerEnter", "BoardingPoint");
		Host.Run (1);
		Scenes.Contact ("MalePassenger", "OnTriggerEnter", "InsideBus");
		say.WriteLine ("passengers boarded: " + GameObject.Find ("BusStop1").GetComponent<ParkingInfo> ().PassengerBoarded);
		Host.Run (3);
		say.WriteLine ("level clear screen: " + GameObject.Find ("GameManager").GetComponent<GameControlManager> ().LevelClearScreen.activeSelf
			+ ", time left: " + LevelTimer.missionTime + " s, score: " + PlayerPrefs.GetInt ("bus_simulation_score")
			+ ", levels unlocked: " + PlayerPrefs.GetInt ("BusSimulator2015_UnlockedLevel"));
	}
}
