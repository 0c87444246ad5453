/*
 * Checks the level's road systems: the timed signal posts and their light materials, and the
 * crossing pedestrian who holds the posts red. It also covers the zebra-crossing posts, penalties
 * for leaving a stop zone on red or driving on the wrong side, fatal contacts, the train's
 * terminal stops and the railway gate. Scenes.Contact takes an object, a trigger or collision
 * message name and the other object's name. Each test stages such contacts and then runs frames or
 * seconds to see the result.
 */
using UnityEngine;
using Xunit;

public class RoadTests : Scene {

	static SignalPost Post (string name) {
		return Find<SignalPost> (name);
	}

	/// <summary>
	/// The pedestrian starts out crossing, which holds the posts red; its contact with RoadEnd
	/// stops it so the signal cycle can run.
	/// </summary>
	static void StopPedestrian () {
		Scenes.Contact ("Pedestrian", "OnTriggerEnter", "RoadEnd");
		Host.Frame ();
	}

	[Fact]
	public void EachPostIsGreenFor25SecondsYellowTo30ThenTheNextIs () {
		StartLevel ();
		StopPedestrian ();
		Assert.Equal (Signal.Green, Post ("SignalPost1").SignalLight);
		Assert.Equal (Signal.Red, Post ("SignalPost2").SignalLight);
		Assert.Equal ("GreenOn", Post ("SignalPost1").GreenLight.renderer.material.name);
		Assert.Equal ("RedOff", Post ("SignalPost1").RedLight.renderer.material.name);
		Assert.Equal ("RedOn", Post ("SignalPost2").RedLight.renderer.material.name);
		// Post 1 is still green at 24.8 seconds and yellow after 0.2 more, so green lasts 25
		// seconds. It stays yellow at 29.9 and is red at 30.1, when post 2 takes green.
		Host.Run (24.8f);
		Assert.Equal (Signal.Green, Post ("SignalPost1").SignalLight);
		Host.Run (0.2f);
		Assert.Equal (Signal.Yellow, Post ("SignalPost1").SignalLight);
		Assert.Equal ("YellowOn", Post ("SignalPost1").YellowLight.renderer.material.name);
		Assert.Equal ("GreenOff", Post ("SignalPost1").GreenLight.renderer.material.name);
		Host.Run (4.9f);
		Assert.Equal (Signal.Yellow, Post ("SignalPost1").SignalLight);
		Host.Run (0.2f);
		Assert.Equal (Signal.Red, Post ("SignalPost1").SignalLight);
		Assert.Equal (Signal.Green, Post ("SignalPost2").SignalLight);
	}

	[Fact]
	public void APedestrianCrossesOnRedTurningEveryPostRedThenTurnsBackAtTheRoadEnd () {
		StartLevel ();
		Transform walker = Find ("Pedestrian").transform;
		Host.Run (1);
		Assert.True (TrafficSignal.is_character_moving);
		Assert.Equal (Signal.Red, Post ("SignalPost1").SignalLight);
		// After one second of walking, x is 51 steps of 0.014, about 0.714, with no drift in z.
		Assert.Equal (51 * 0.014f, walker.position.x, 3);
		Assert.Equal (0f, walker.position.z, 3);
		Assert.Contains ("Walk", walker.animation.played);
		StopPedestrian ();
		Vector3 stopped = walker.position;
		Host.Run (1);
		Assert.Equal (stopped, walker.position);
		// Once stopped, the walker faces 270 degrees, stays put, and post 1 is free to go green
		// again.
		Assert.Equal (270f, walker.eulerAngles.y, 2);
		Assert.Equal (Signal.Green, Post ("SignalPost1").SignalLight);
		// A bus contact after the pedestrian has stopped must not fail the level, unlike the
		// contact with a walking pedestrian tested below.
		Scenes.Contact ("Pedestrian", "OnTriggerEnter", "Bus1");
		Host.Frame ();
		Assert.False (GameControlManager.isLevelFailed);
		// After 61 seconds the walker is expected to have set off back toward negative x, still
		// with no change in z.
		Host.Run (61);
		Vector3 back = walker.position - stopped;
		Assert.True (back.x < -0.1f);
		Assert.Equal (0f, back.z, 3);
	}

	[Fact]
	public void AnIdlePedestrianDoesNotEndAnothersCrossing () {
		StartLevel ();
		// This walker is added by hand and its move stays false; the scene's own pedestrian must
		// still be crossing and holding post 1 red.
		GameObject idle = Scenes.Make ("IdleWalker");
		idle.AddComponent<Animation> ();
		WalkingPeopleAI people = idle.AddComponent<WalkingPeopleAI> ();
		people.ParentTrafficSystem = Find ("TrafficSystem");
		people.SignalPost = Find ("ZebraPost1");
		Host.Run (1);
		Assert.False (people.move);
		Assert.True (TrafficSignal.is_character_moving);
		Assert.Equal (Signal.Red, Post ("SignalPost1").SignalLight);
	}

	[Fact]
	public void TheZebraCrossingKeepsItsCurrentPostGreen () {
		StartLevel ();
		// 31 seconds is past the first 30-second green-plus-yellow stage.
		Host.Run (31);
		Assert.Equal (Signal.Green, Post ("ZebraPost1").SignalLight);
		Assert.Equal (Signal.Red, Post ("ZebraPost2").SignalLight);
		// Writing currentSignal directly makes the crossing swap which of its two posts is green
		// on the next frame.
		Find<TrafficSystemZebraCrossing> ("ZebraCrossing").currentSignal = 1;
		Host.Frame ();
		Assert.Equal (Signal.Red, Post ("ZebraPost1").SignalLight);
		Assert.Equal (Signal.Green, Post ("ZebraPost2").SignalLight);
	}

	[Fact]
	public void LeavingAStopZoneOnRedCostsFiveHealthAndShowsTheNoticeForFiveSeconds () {
		GameControlManager manager = StartLevel ();
		int health = BusHealth.bus_health;
		// OnTriggerStay records the light seen in the stop zone as OnRed; the penalty comes only
		// when the rear trigger leaves the zone.
		Scenes.Contact ("Bus1", "OnTriggerStay", "SignalPost2Stop");
		Assert.Equal (OnSignal.OnRed, Find<TrafficRule> ("Bus1").on_signal);
		Scenes.Contact ("RearTrigger", "OnTriggerExit", "SignalPost2Stop");
		Host.Frame ();
		Assert.Equal (health - 5, BusHealth.bus_health);
		Assert.True (manager.SignalBreakNotification.activeSelf);
		Assert.Equal ("Crossed Red Signal. Damage - 10%", Find<tk2dTextMesh> ("NotificationText").text);
		// After 5.1 seconds the notice is gone, and no further health has been taken.
		Host.Run (5.1f);
		Assert.False (manager.SignalBreakNotification.activeSelf);
		Assert.Equal (health - 5, BusHealth.bus_health);
	}

	[Fact]
	public void LeavingOnGreenOrWithNoLightSeenCostsNothing () {
		StartLevel ();
		int health = BusHealth.bus_health;
		// This first exit comes before any light has been recorded and costs nothing. Then, with
		// the pedestrian stopped, post 1 is green, and a second stay-and-exit records OnGreen and
		// also costs nothing.
		Scenes.Contact ("RearTrigger", "OnTriggerExit", "SignalPost1Stop");
		StopPedestrian ();
		Scenes.Contact ("Bus1", "OnTriggerStay", "SignalPost1Stop");
		Scenes.Contact ("RearTrigger", "OnTriggerExit", "SignalPost1Stop");
		Host.Frame ();
		Assert.Equal (OnSignal.OnGreen, Find<TrafficRule> ("Bus1").on_signal);
		Assert.Equal (health, BusHealth.bus_health);
		Assert.False (GameControlManager.isSignalBroken);
	}

	[Fact]
	public void WrongSideTravelShowsItsNoticeOnceALevelAndCostsTenHealth () {
		GameControlManager manager = StartLevel ();
		int health = BusHealth.bus_health;
		// Only the flag is raised; the next frame shows the notice.
		MoveBus.is_wrongLane = true;
		Host.Frame ();
		Assert.Equal ("Wrong Side Travelling. Damage -10%", Find<tk2dTextMesh> ("NotificationText").text);
		// The notice is already gone at 2.1 seconds and does not come back five seconds later,
		// though the flag is still true; the 10 health is taken only once.
		Host.Run (2.1f);
		Assert.False (manager.SignalBreakNotification.activeSelf);
		Host.Run (5);
		Assert.False (manager.SignalBreakNotification.activeSelf);
		Assert.Equal (health - 10, BusHealth.bus_health);

		MoveBus.is_wrongLane = false;
		// Bus health carries across the reload, so a red exit in the new level brings the total
		// loss to 15 (10 plus 5), with no frame run after the exit.
		StartLevel ();
		Scenes.Contact ("Bus1", "OnTriggerStay", "SignalPost2Stop");
		Scenes.Contact ("RearTrigger", "OnTriggerExit", "SignalPost2Stop");
		Assert.Equal (health - 15, BusHealth.bus_health);
	}

	[Fact]
	public void HittingAWalkingPedestrianFailsTheLevel () {
		StartLevel ();
		// The extra frame lets the pedestrian start walking before the bus touches it.
		Host.Frame ();
		Scenes.Contact ("Pedestrian", "OnTriggerEnter", "Bus1");
		Host.Frame ();
		Assert.True (GameControlManager.isLevelFailed);
		// The pedestrian that was hit can no longer be found in the scene.
		Assert.Null (Find ("Pedestrian"));
	}

	[Fact]
	public void HittingTheRootjBodyPlaysTheKilledPromptAndStopsTheManager () {
		GameControlManager manager = StartLevel ();
		Host.Frame ();
		Scenes.Contact ("RearTrigger", "OnTriggerEnter", "ROOTJ");
		Assert.True (GameControlManager.isLevelFailed);
		// Within 0.2 seconds the killed prompt has played its one animation and the manager
		// component is disabled.
		Host.Run (0.2f);
		Assert.Equal (new[] { "killpromtdown" }, Find ("Passengerkilled").animation.played);
		Assert.False (manager.enabled);
	}

	[Fact]
	public void TheTrainWaitsTenSecondsAtATerminalThenReverses () {
		StartLevel ();
		Transform train = Find ("Train").transform;
		Host.Run (1);
		// One second of travel is 51 steps of 0.2 along z.
		Assert.Equal (51 * 0.2f, train.position.z, 2);
		Scenes.Contact ("Train", "OnTriggerEnter", "Terminal2");
		float stopped = train.position.z;
		// At a terminal the train holds still for ten seconds and then reverses. At 11 seconds it
		// has moved back by more than 40 steps' worth of distance.
		Host.Run (9.9f);
		Assert.Equal (stopped, train.position.z);
		Host.Run (1.1f);
		Assert.True (train.position.z < stopped - 0.2f * 40);
		Scenes.Contact ("Train", "OnTriggerEnter", "Terminal1");
		Host.Run (10.1f);
		// After the second terminal's wait the train is moving forward again. A bus contact then
		// fails the level at once, with no frame run.
		Assert.Equal (TrainState.MoveForward, train.GetComponent<TrainMovement> ().train_state);
		Scenes.Contact ("Train", "OnTriggerEnter", "Bus1");
		Assert.True (GameControlManager.isLevelFailed);
	}

	[Fact]
	public void ATrainInASensorClosesThatGateAndItsArmsTurn () {
		StartLevel ();
		Transform arm = Find ("Gate1").GetComponent<RaiwayCrossingGate> ().Gate1.transform;
		Transform otherArm = Find ("Gate2").GetComponent<RaiwayCrossingGate> ().Gate1.transform;
		Host.Run (5);
		Assert.Equal (RailwayCrossingState.Opened, Find<RaiwayCrossingGate> ("Gate1").rail_cross_status);
		Assert.True (arm.eulerAngles.x > 80);
		// The gate is driven by repeated OnTriggerStay contact, so 250 frames of contact are sent.
		// Only Gate1 is expected to close and its arm to come down, while Gate2 stays open with
		// its arm up.
		for (int n = 0; n < 250; n++) {
			Scenes.Contact ("Train", "OnTriggerStay", "sensor");
			Host.Frame ();
		}
		Assert.Equal (RailwayCrossingState.Closed, Find<RaiwayCrossingGate> ("Gate1").rail_cross_status);
		Assert.Equal (RailwayCrossingState.Opened, Find<RaiwayCrossingGate> ("Gate2").rail_cross_status);
		Assert.True (arm.eulerAngles.x < 10);
		Assert.True (otherArm.eulerAngles.x > 85);
		// Leaving the sensor opens Gate1 again on the next frame.
		Scenes.Contact ("Train", "OnTriggerExit", "sensor");
		Host.Frame ();
		Assert.Equal (RailwayCrossingState.Opened, Find<RaiwayCrossingGate> ("Gate1").rail_cross_status);
	}
}
