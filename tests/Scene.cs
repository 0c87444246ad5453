// What every test shares: one test at a time (the game keeps its state in statics), a fresh
// stand-in with the example's scene builders, and a quiet log.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Scene {

	protected Scene () {
		Console.SetOut (TextWriter.Null);
		Scenes.Register ();
		Host.Reset ();
	}

	/// <summary>Loads level 1 with the chosen bus and level, as the selection buttons leave them, and runs its first frame.</summary>
	protected static GameControlManager StartLevel (int bus = 1, int level = 0, int unlocked = 1) {
		BusSelectionManager.selected_bus = bus;
		LevelSelectionManager.selected_level = level;
		LevelSelectionManager.UnlockedLevelNumber = unlocked;
		GameControlManager.is_promt_activated = false;
		Host.Load ("Level1");
		Host.Frame ();
		return Find<GameControlManager> ("GameManager");
	}

	/// <summary>The rear markers and the stop's trigger touch the bus until it counts as parked; returns the steps taken.</summary>
	protected static int Park () {
		string bus = GameObject.FindGameObjectWithTag ("PlayerBus").name;
		int steps = 0;
		while (!GameControlManager.BusParked && steps < 500) {
			Scenes.Contact (bus, "OnTriggerStay", "LeftBack");
			Scenes.Contact (bus, "OnTriggerStay", "RightBack");
			Scenes.Contact (bus, "OnTriggerStay", "BusStop");
			Host.Frame ();
			steps++;
		}
		return steps;
	}

	/// <summary>Parks, lets the passenger reach the door and climb in, and runs on to the level's end.</summary>
	protected static void ClearLevel (string passenger = "MalePassenger") {
		Park ();
		Host.Run (1.5f);
		Scenes.Contact (passenger, "OnTriggerEnter", "BoardingPoint");
		Host.Run (1);
		Scenes.Contact (passenger, "OnTriggerEnter", "InsideBus");
		Host.Run (3);
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static T Find<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}
}
