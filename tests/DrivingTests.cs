/*
 * Drives a loaded level through simulated mouse, key and touch input on the host and checks how
 * the bus responds: wheel torques, steering, speed readout, camera placement and the fail flag.
 * Each test starts the level, sets input, then advances one frame or a span of game time before it
 * asserts.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Scene {

	/// <summary>
	/// These are points on the stub's default 800 x 480 screen where a press is expected to hit the
	/// accelerate, brake and gear controls.
	/// </summary>
	static readonly Vector3 AcceleratePoint = new Vector3 (730, 70, 0);
	static readonly Vector3 BrakePoint = new Vector3 (610, 70, 0);
	static readonly Vector3 GearPoint = new Vector3 (730, 250, 0);

	static MoveBus Bus () {
		return GameObject.FindGameObjectWithTag ("PlayerBus").GetComponent<MoveBus> ();
	}

	/// <summary>
	/// Replaces all touches with one finger, id 1, and then runs one frame, so a drag takes one
	/// call for each phase.
	/// </summary>
	static void Touch (float x, float y, TouchPhase phase) {
		Host.SetTouches (new UnityEngine.Touch { fingerId = 1, position = new Vector2 (x, y), phase = phase });
		Host.Frame ();
	}

	[Fact]
	public void TheAccelerateButtonDrivesTheRearWheelsAndTheSpeedometerReadsTheirRpm () {
		StartLevel ();
		MoveBus bus = Bus ();
		// At 100 rpm the expected readout of 95 is five times the expected currentSpeed of 19.
		Host.SetMouse (AcceleratePoint, true);
		bus.RL_Wheel.rpm = bus.FL_Wheel.rpm = 100;
		Host.Run (0.04f);
		Assert.Equal (300f, bus.RL_Wheel.motorTorque);
		Assert.Equal (0f, bus.RL_Wheel.brakeTorque);
		Assert.Equal (19f, MoveBus.currentSpeed);
		Assert.Equal ("95Km/Hr", Find<tk2dTextMesh> ("SpeedText").text);
		Assert.Equal (24f, bus.FL_WheelTransform.eulerAngles.x, 2);
		Host.Run (10);
		Assert.Equal (180.1f, Find ("Needle").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void BrakeGearAndReleaseSetTheTorques () {
		StartLevel ();
		MoveBus bus = Bus ();
		Host.SetMouse (BrakePoint, true);
		Host.Frame ();
		Assert.Equal (50f, bus.RL_Wheel.brakeTorque);
		// Releasing the brake leaves 20 on the rear-right wheel, whereas releasing space in the
		// next test takes the brake torque to 0.
		Host.SetMouse (BrakePoint, false);
		Host.Frame ();
		Assert.Equal (20f, bus.RR_Wheel.brakeTorque);
		Host.SetMouse (GearPoint, true);
		Host.Frame ();
		Host.SetMouse (AcceleratePoint, true);
		Host.Run (0.04f);
		Assert.Same (Find<TouchControl> ("GameManager").ReverseGear, Find<GUITexture> ("Gear").texture);
		Assert.Equal (-300f, bus.RL_Wheel.motorTorque);
	}

	[Fact]
	public void ArrowKeysAndSpaceSetCoastingAndTheBrake () {
		StartLevel ();
		MoveBus bus = Bus ();
		Host.SetKey (KeyCode.UpArrow, true);
		Host.Frame ();
		Assert.False (MoveBus.deaccelerate);
		Host.SetKey (KeyCode.UpArrow, false);
		Host.SetKey (KeyCode.Space, true);
		Host.Frame ();
		Assert.True (MoveBus.deaccelerate);
		Assert.True (MoveBus.brake);
		Assert.Equal (50f, bus.RL_Wheel.brakeTorque);
		Host.SetKey (KeyCode.Space, false);
		Host.Frame ();
		Assert.False (MoveBus.brake);
		Assert.Equal (0f, bus.RL_Wheel.brakeTorque);
	}

	[Fact]
	public void ThrottleIsCutOutsideTheSpeedLimitsAndWhenParked () {
		StartLevel ();
		MoveBus bus = Bus ();
		Host.SetMouse (AcceleratePoint, true);
		// 400 rpm is expected to lie outside the throttle's limits and 0 inside them; parking then
		// overrides the accelerate that is still held.
		bus.RL_Wheel.rpm = 400;
		Host.Run (0.1f);
		Assert.Equal (0f, bus.RL_Wheel.motorTorque);
		bus.RL_Wheel.rpm = 0;
		Host.Run (0.1f);
		Assert.Equal (300f, bus.RL_Wheel.motorTorque);
		Park ();
		Host.Frame ();
		Assert.Equal (0f, bus.RL_Wheel.motorTorque);
		Assert.Equal (1000f, bus.RL_Wheel.brakeTorque);
	}

	[Fact]
	public void TheLevelFailsAfterMoreThan100FramesWithAFrontWheelOffTheGround () {
		GameControlManager manager = StartLevel ();
		Bus ().FR_Wheel.isGrounded = false;
		Host.Run (2);
		Assert.False (GameControlManager.isLevelFailed);
		// The grounded frame between the two runs restarts the count, so the 2.02 seconds after it
		// must pass the limit on their own.
		Bus ().FR_Wheel.isGrounded = true;
		Host.Frame ();
		Bus ().FR_Wheel.isGrounded = false;
		Host.Run (2.02f);
		Assert.True (GameControlManager.isLevelFailed);
		Host.Frame ();
		Assert.True (manager.LevelFaileScreen.activeSelf);
	}

	[Fact]
	public void BothWheelsTurnByTouchSteerTheFrontWheelsAndReturnToCentre () {
		StartLevel ();
		MoveBus bus = Bus ();
		// This drag is 100 pixels along x and minus 100 along y; the front wheels are expected to
		// steer 30 times the resulting 0.18, about 5.4.
		Touch (209.33f, 341.67f, TouchPhase.Began);
		Touch (309.33f, 241.67f, TouchPhase.Moved);
		Touch (309.33f, 241.67f, TouchPhase.Ended);
		Assert.Equal (0.18f, SteeringWheel.GetAngle (), 3);
		Host.SetTouches ();
		Host.Frame ();
		Assert.Equal (30 * 0.18f, bus.FL_Wheel.steerAngle, 1);
		Assert.Equal (0.18f, bus.SteeringWheel1.transform.eulerAngles.y, 2);
		Host.Run (0.5f);
		Assert.Equal (0f, SteeringWheel.GetAngle ());

		Touch (160, 300, TouchPhase.Began);
		Touch (300, 160, TouchPhase.Moved);
		Assert.Equal (90f, SteeringControl.finalangle, 2);
		Assert.Equal (0.25f, SteeringControl.x, 3);
		Touch (300, 160, TouchPhase.Ended);
		Host.SetTouches ();
		Host.Run (0.4f);
		Assert.Equal (0f, SteeringControl.finalangle);
	}

	[Fact]
	public void TheCameraFollowsTheBusFromBehindOrAboveOrTheDriversSeat () {
		GameControlManager manager = StartLevel ();
		SmoothFollow follow = manager.BusBackCamera.GetComponent<SmoothFollow> ();
		Host.Run (5);
		Assert.Same (manager.BusTransform[0], follow.target);
		Assert.Equal (-9f, follow.transform.position.z, 2);
		Assert.Equal (3f, follow.transform.position.y, 1);
		Assert.True (manager.BackArrow.activeSelf);
		// Each static view flag is expected to take effect within the single frame after it is
		// set.
		GameControlManager.TopView = true;
		Host.Frame ();
		Assert.Equal (2f, follow.distance);
		Assert.Equal (5f, follow.height);
		GameControlManager.ShowDriverCamera = true;
		Host.Frame ();
		Assert.True (manager.DriverCamera.activeSelf && manager.FrontArrow.activeSelf);
		Assert.False (manager.BusBackCamera.activeSelf || manager.BackArrow.activeSelf);
		Park ();
		Host.Frame ();
		Assert.Same (manager.FrontAngleTransform[0], follow.target);
		Assert.True (manager.BusBackCamera.activeSelf);
		Assert.Equal (5f, follow.distance);
	}
}
