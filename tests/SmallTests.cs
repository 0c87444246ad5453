/*
 * Adds single helper components to bare objects and checks each one's effect after a frame or a
 * short run. The effects are loading the menu on a tap, ad and banner calls on GSSdk, GUI
 * rescaling, clearing prefs, rotation, swipe logging and a trigger log. CaptureLog points Console
 * output at a StringWriter, so only text written after that call is compared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SmallTests : Scene {

	static StringWriter CaptureLog () {
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		return log;
	}

	[Fact]
	public void GameWinScreenLoadsTheMainMenuOnATap () {
		Scenes.Make ("Win").AddComponent<GameWinScreen> ();
		Host.Frame ();
		// No scene is loaded before the tap; after it, the MainMenu object exists.
		Assert.Equal ("", Application.loadedLevelName);
		Host.SetMouse (new Vector3 (400, 240, 0), true);
		Host.Frame ();
		Assert.NotNull (Find ("MainMenu"));
	}

	[Fact]
	public void AdsShowTheSequenceEachTimeEnabledAndTheBannerShownAndHidden () {
		// sequencesShown is kept on the shared instance, so it is cleared first.
		GSSdk.Instance.sequencesShown.Clear ();
		GameObject ad = Scenes.Make ("Ad");
		ad.AddComponent<ShowAd> ().SequenceId = 3;
		Scenes.Make ("Banner").AddComponent<ShowBanner> ();
		Host.Frame ();
		Assert.True (GSSdk.Instance.banner.shown);
		// Turning the object off and on again shows the sequence a second time, so it is shown
		// once per enable.
		ad.SetActive (false);
		Host.Frame ();
		ad.SetActive (true);
		Host.Frame ();
		Assert.Equal (new[] { 3, 3 }, GSSdk.Instance.sequencesShown);
		Scenes.Make ("NoBanner").AddComponent<HideBanner> ();
		Host.Frame ();
		Assert.False (GSSdk.Instance.banner.shown);
	}

	[Fact]
	public void GuiScaleScalesChildTexturesAndTextsFrom800By480 () {
		// The scale is 1200/800 = 1.5 in x and 960/480 = 2 in y. The inset (10,20,30,40) becomes
		// (15,40,45,80) and the offset (10,10) becomes (15,20). The font size 15 becomes 22, which
		// is 1.5 times 15 with the half dropped.
		Screen.width = 1200;
		Screen.height = 960;
		GameObject gui = Scenes.Make ("Gui");
		gui.AddComponent<GuiScale> ();
		GUITexture texture = Scenes.Make ("Texture", gui).AddComponent<GUITexture> ();
		texture.pixelInset = new Rect (10, 20, 30, 40);
		GUIText text = Scenes.Make ("Text", gui).AddComponent<GUIText> ();
		text.pixelOffset = new Vector2 (10, 10);
		text.fontSize = 15;
		Host.Frame ();
		Assert.Equal (new Rect (15, 40, 45, 80), texture.pixelInset);
		Assert.Equal (new Vector2 (15, 20), text.pixelOffset);
		Assert.Equal (22, text.fontSize);
	}

	[Fact]
	public void ResetProgressClearsTheSavedPrefs () {
		PlayerPrefs.SetInt ("BusSimulator2015_UnlockedLevel", 7);
		Scenes.Make ("Reset").AddComponent<DeleteAllPrefs> ();
		Host.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("BusSimulator2015_UnlockedLevel"));
	}

	[Fact]
	public void RotateImageSpinsTwoDegreesAFrameEitherWay () {
		RotateImage clockwise = Scenes.Make ("Clockwise").AddComponent<RotateImage> ();
		clockwise.clockwise = true;
		RotateImage back = Scenes.Make ("Back").AddComponent<RotateImage> ();
		// Ten degrees after 0.1 seconds at two degrees a frame means five frames ran; turning the
		// other way from 0 wraps to 350.
		Host.Run (0.1f);
		Assert.Equal (10f, clockwise.transform.eulerAngles.z, 3);
		Assert.Equal (350f, back.transform.eulerAngles.z, 3);
	}

	[Theory]
	[InlineData (250, "Swiping Up")]
	[InlineData (50, "Swiping Down")]
	public void DragLogsUpAndDownSwipes (float releaseY, string expected) {
		Scenes.Make ("Drag").AddComponent<Drag> ();
		StringWriter log = CaptureLog ();
		// The press is at y 150 and the release is higher or lower; only the vertical direction
		// decides the logged text.
		Host.SetMouse (new Vector3 (100, 150, 0), true);
		Host.Frame ();
		Host.SetMouse (new Vector3 (120, releaseY, 0), false);
		Host.Frame ();
		Assert.Equal (expected, log.ToString ().Trim ());
	}

	[Fact]
	public void TestCollisionLogsTriggerNamesAndTestAnimPlaysClimbing () {
		GameObject probe = Scenes.Make ("Probe");
		probe.AddComponent<TestCollision> ();
		probe.AddComponent<Animation> ();
		probe.AddComponent<testAnim> ();
		Scenes.Make ("Wall").AddComponent<BoxCollider> ();
		Host.Frame ();
		// The log is captured after the first frame, so only the trigger message's output is
		// compared.
		StringWriter log = CaptureLog ();
		Scenes.Contact ("Probe", "OnTriggerEnter", "Wall");
		Assert.Equal ("Wall", log.ToString ().Trim ());
		Assert.Equal (new[] { "Climbing" }, probe.animation.played);
	}
}
