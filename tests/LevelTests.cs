/*
 * Plays whole levels through the host to check level setup, bus choice, parking, passenger
 * boarding and alighting, scoring and unlocking. As the tests use it, StartLevel takes the chosen
 * bus, then a zero-based level index and the number of unlocked levels. The outcome is read from
 * the manager, from static flags and from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene {

	[Fact]
	public void LevelOneIsDrivenParkedBoardedAndCleared () {
		GameControlManager manager = StartLevel ();
		ClearLevel ();
		Assert.True (manager.LevelClearScreen.activeSelf);
		// Clearing the first level is expected to add 40 points, unlock level 2 and move
		// selected_level on to 1.
		Assert.Equal (40, PlayerPrefs.GetInt ("bus_simulation_score"));
		Assert.Equal (2, PlayerPrefs.GetInt ("BusSimulator2015_UnlockedLevel"));
		Assert.Equal (1, LevelSelectionManager.selected_level);
	}

	[Theory]
	[InlineData (5, "Bus2", new float[] { 0, -2, 0 })]
	[InlineData (9, "Bus3", new float[] { 0, -1, 0 })]
	public void TheChosenBusIsDriven (int chosen, string body, float[] centre) {
		GameControlManager manager = StartLevel (chosen);
		Assert.Equal (chosen, manager.ActiveBusNumber);
		GameObject bus = GameObject.FindGameObjectWithTag ("PlayerBus");
		Assert.Equal (body, bus.name);
		Assert.Equal (centre[1], bus.GetComponent<Rigidbody> ().centerOfMass.y);
		// Door1's grandparent is expected to be the chosen bus, so the doors belong to whichever
		// body is active.
		Assert.Equal (bus.transform, manager.Door1.transform.parent.parent);
	}

	[Theory]
	[InlineData (0, 2, 2)]
	[InlineData (1, 2, 3)]
	public void OnlyClearingTheFurthestLevelUnlocksTheNext (int level, int unlocked, int expected) {
		StartLevel (1, level, unlocked);
		ClearLevel ();
		Assert.Equal (expected, LevelSelectionManager.UnlockedLevelNumber);
	}

	[Fact]
	public void LevelStartSetsUpTheChosenBusAndResetsTheLevelState () {
		// The flags and the banner are set beforehand, so the asserts show that StartLevel resets
		// them and not merely that they start false; level index 2 is expected to show as Level3.
		GameControlManager.isPause = GameControlManager.isLevelFailed = GameControlManager.BusParked = true;
		GSSdk.Instance.ShowBanner ();
		GameControlManager manager = StartLevel (1, 2);
		Assert.False (GSSdk.Instance.banner.shown);
		Assert.Equal ("Level3", manager.Level_number.GetComponent<TextMesh> ().text);
		Assert.False (GameControlManager.isPause || GameControlManager.isLevelFailed || GameControlManager.BusParked);
		// Bus 1 maps to index 0 in every per-bus array, so the other two buses stay inactive.
		Assert.False (manager.AllBus[1].activeSelf || manager.AllBus[2].activeSelf);
		Assert.Same (manager.singleDeckBusTextures[0], manager.singleDeckBusBody.renderer.material.mainTexture);
		Assert.Same (manager.Bus1Insidepassenger[0], manager.InsidePassengers[0]);
		Assert.Same (manager.AllBackArrow[0], manager.BackArrow);
		Assert.Same (manager.DriverCameras[0], manager.DriverCamera);
		Assert.Same (manager.Bus1Doors[1], manager.Door2);
		Assert.False (manager.AllBusStop[0].GetComponent<ParkingInfo> ().school_student.activeSelf);
		Assert.False (manager.AllBusStop[0].GetComponent<ParkingInfo> ().school_student.GetComponent<PassengerAI> ().enabled);
	}

	[Fact]
	public void OnlyTheSchoolBusRunsSchoolPassengers () {
		GameControlManager manager = StartLevel (9);
		ParkingInfo stop = manager.AllBusStop[0].GetComponent<ParkingInfo> ();
		Assert.Same (manager.SchoolBusTexture, manager.SchoolBusBody.renderer.sharedMaterials[2].mainTexture);
		Assert.Same (stop.school_student, stop.PassengersToBoard[0]);
		Assert.True (stop.school_student.GetComponent<PassengerAI> ().enabled);
		// With the school bus, the stop's school student boards first and no male passenger is
		// present.
		Assert.Null (Find ("MalePassenger"));
		ClearLevel ("School girl");
		Assert.True (manager.LevelClearScreen.activeSelf);
	}

	[Fact]
	public void ParkingCountsEightyStepsInTheBayAndRestartsOnLeavingIt () {
		StartLevel ();
		ParkingInfo stop = Find<ParkingInfo> ("BusStop1");
		// Sixty frames with both back sensors in the bay turn the spot's green to 1; a single exit
		// then drops the parked state and the colour.
		for (int n = 0; n < 60; n++) {
			Scenes.Contact ("Bus1", "OnTriggerStay", "LeftBack");
			Scenes.Contact ("Bus1", "OnTriggerStay", "RightBack");
			Host.Frame ();
		}
		Assert.Equal (1f, stop.BusParkingSpot.renderer.material.color.g);
		Scenes.Contact ("Bus1", "OnTriggerExit", "RightBack");
		Host.Frame ();
		Assert.False (GameControlManager.BusParked);
		Assert.Equal (0.17578125f, stop.BusParkingSpot.renderer.material.color.g);
		Assert.True (Find<MeshRenderer> ("StopMarker").enabled);
		// Park is expected to take 81 from here, so the 60 earlier frames in the bay count for
		// nothing.
		Assert.Equal (81, Park ());
		Host.Frame ();
		Assert.False (Find<MeshRenderer> ("StopMarker").enabled);
		Assert.True (stop.isActive);
		Assert.False (stop.BusParkingSpot.GetComponent<MeshRenderer> ().enabled);
	}

	[Fact]
	public void DoorsOpenForTheStopsPassengerWhoClimbsInAndClosesThem () {
		GameControlManager manager = StartLevel ();
		Park ();
		Host.Run (1);
		PassengerAI passenger = Find<PassengerAI> ("MalePassenger");
		Vector3 start = passenger.transform.position;
		Host.Run (0.5f);
		Assert.Equal (new[] { "Door1Anim" }, manager.Door1.animation.played);
		Assert.Equal (PassengerState.Walk, passenger.passengerState);
		// A positive dot product means the passenger has moved toward the first door since the
		// start point.
		Assert.True (Vector3.Dot (passenger.transform.position - start, manager.Bus1Doors[0].transform.position - start) > 0);
		Scenes.Contact ("MalePassenger", "OnTriggerEnter", "BoardingPoint");
		Host.Run (0.6f);
		Assert.Equal (PassengerState.Climb, passenger.passengerState);
		Assert.Contains ("Climbing", passenger.animation.played);
		Scenes.Contact ("MalePassenger", "OnTriggerEnter", "InsideBus");
		Assert.Same (manager.AllBus[0].transform, passenger.transform.parent);
		Host.Run (2.1f);
		Assert.Equal (new[] { "Door1Anim", "Door1CloseAnim" }, manager.Door1.animation.played);
		Assert.False (GameControlManager.BusParked);
		// This uses UnityEngine.Object's ==, which counts a destroyed object as null, so it checks
		// that the passenger was destroyed.
		Assert.True (passenger == null);
		Assert.False (Find<ParkingInfo> ("BusStop1").BusParkingSpot.GetComponent<MeshRenderer> ().enabled);
	}

	/// <summary>
	/// Each row pairs a level index and the time left with the points expected. Level 4 with 200
	/// left adds 60, while level 6 with only 100 left adds 100, so the band of the cleared level
	/// outweighs the time.
	/// </summary>
	[Theory]
	[InlineData (0, 150, 40)]
	[InlineData (4, 200, 60)]
	[InlineData (6, 100, 100)]
	[InlineData (12, 280, 500)]
	[InlineData (19, 230, 650)]
	public void ScoreIsAddedByTimeLeftAndTheClearedLevelsBand (int level, int timeLeft, int added) {
		PlayerPrefs.SetInt ("bus_simulation_score", 1000);
		StartLevel (1, level, level + 1);
		LevelTimer.missionTime = timeLeft + 5;
		ClearLevel ();
		Assert.Equal (1000 + added, PlayerPrefs.GetInt ("bus_simulation_score"));
	}

	[Fact]
	public void Level20ShowsTheGameCompleteScreenAndAnUnlockPlaysThePrompt () {
		BusSelectionManager.selected_bus = 1;
		LevelSelectionManager.selected_level = 19;
		LevelSelectionManager.UnlockedLevelNumber = 20;
		// Level20 is loaded directly, with the selection statics set by hand, rather than through
		// StartLevel.
		Host.Load ("Level20");
		Host.Frame ();
		ClearLevel ();
		GameControlManager manager = Find<GameControlManager> ("GameManager");
		Assert.True (manager.GameCompleteScreen.activeSelf);
		Assert.False (manager.LevelClearScreen.activeSelf);
		Assert.Equal (21, PlayerPrefs.GetInt ("BusSimulator2015_UnlockedLevel"));

		StartLevel (1, 6, 7);
		ClearLevel ();
		// Clearing index 6 with 7 unlocked is expected to play the prompt, which switches to its
		// downward move after three seconds.
		Assert.Equal (4, Find<tk2dSprite> ("Promt").spriteId);
		Assert.Equal (new[] { "Promt_move_forward" }, Find ("Promt").animation.played);
		Host.Run (3);
		Assert.Equal ("Promt_move_downward", Find ("Promt").animation.played[1]);
	}

	[Fact]
	public void AtAnAlightingStopTheInsidePassengerExitsAndStopsAtASideCollider () {
		GameControlManager manager = StartLevel ();
		Find<ParkingInfo> ("BusStop1").parking_type = ParkingType.Alighting;
		PassengerAI passenger = manager.Bus1Insidepassenger[0].GetComponent<PassengerAI> ();
		Park ();
		// At 2.9 seconds after parking the inside passenger still idles, and by 3.1 it exits, so
		// the exit starts between those times.
		Host.Run (2.9f);
		Assert.True (passenger.gameObject.activeSelf);
		Assert.Equal (PassengerState.Idle, passenger.passengerState);
		Host.Run (0.2f);
		Assert.Equal (PassengerState.Exit, passenger.passengerState);
		Assert.Contains ("Exit", passenger.animation.played);
		Scenes.Contact ("InsidePassenger", "OnTriggerEnter", "OutsideBus");
		Vector3 door = passenger.transform.position;
		Vector3 fromBus = door - manager.AllBus[0].transform.position;
		// A squared distance under 25 puts the passenger within 5 units of the bus when it reaches
		// the outside.
		Assert.True (Vector3.Dot (fromBus, fromBus) < 25);
		Host.Run (2.1f);
		Assert.Null (passenger.transform.parent);
		Assert.NotEqual (door.z, passenger.transform.position.z);
		// Touching a side collider stops the passenger's z, which is expected to be unchanged a
		// second later.
		Scenes.Contact ("InsidePassenger", "OnTriggerEnter", "SideCollider");
		Vector3 stopped = passenger.transform.position;
		Host.Run (1);
		Assert.Equal (PassengerState.Idle, passenger.passengerState);
		Assert.Equal (stopped.z, passenger.transform.position.z);
	}
}
