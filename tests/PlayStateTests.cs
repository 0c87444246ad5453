/*
 * Plays level 1 in simulated time and checks the HUD timer, the level failure it triggers at zero,
 * the Blink helper, and the pause and exit-prompt states. Host.Run advances frames over the given
 * seconds. The timer counts whole seconds: setting missionTime to 31 and running 2 seconds reads
 * 00:29.
 */
using UnityEngine;
using Xunit;

public class PlayStateTests : Scene {

	[Fact]
	public void TheTimerCountsDownOnlyWhilePlayingAndBlinksRedUnder30Seconds () {
		StartLevel ();
		tk2dTextMesh timer = Find<tk2dTextMesh> ("Timer");
		Host.Run (2.1f);
		Assert.Equal ("02:58", timer.text);
		Assert.Equal (new Color (1, 1, 1), timer.color);
		// While paused, the same two seconds must leave the text at 02:58.
		GameControlManager.isPause = true;
		Host.Run (2);
		Assert.Equal ("02:58", timer.text);
		GameControlManager.isPause = false;
		LevelTimer.missionTime = 31;
		Host.Run (2);
		Assert.Equal ("00:29", timer.text);
		Assert.Equal (new Color (1, 0, 0), timer.color);
		Assert.True (timer.GetComponent<Blink> ().enabled);
		// Only a change is checked: 0.6 seconds later the renderer's enabled state must differ
		// from this sample, whichever state it started in.
		bool shown = timer.GetComponent<MeshRenderer> ().enabled;
		Host.Run (0.6f);
		Assert.NotEqual (shown, timer.GetComponent<MeshRenderer> ().enabled);
	}

	[Fact]
	public void TheLevelFailsWhenTheTimerReads0000 () {
		GameControlManager manager = StartLevel ();
		// With 2 seconds left, 1.1 seconds reads 00:01 and must not fail the level; one more
		// second reaches 00:00, and the fail flag is expected at that point.
		LevelTimer.missionTime = 2;
		Host.Run (1.1f);
		Assert.False (GameControlManager.isLevelFailed);
		Host.Run (1);
		Assert.Equal ("00:00", Find<tk2dTextMesh> ("Timer").text);
		Assert.True (GameControlManager.isLevelFailed);
		// The extra two seconds check that missionTime stays at 0 rather than going negative, and
		// that the fail screen is showing by then.
		Host.Run (2);
		Assert.Equal (0, LevelTimer.missionTime);
		Assert.True (manager.LevelFaileScreen.activeSelf);
	}

	[Fact]
	public void BlinkLeavesTheMeshShownWhenDisabled () {
		GameObject text = Scenes.Make ("Text");
		MeshRenderer mesh = text.AddComponent<MeshRenderer> ();
		Blink blink = text.AddComponent<Blink> ();
		Host.Run (0.5f);
		Assert.False (mesh.enabled);
		// After 0.5 seconds the mesh is hidden; disabling Blink at that point must still leave the
		// mesh shown afterwards.
		blink.enabled = false;
		Host.Run (1);
		Assert.True (mesh.enabled);
	}

	[Fact]
	public void PauseShowsItsScreenAndHidesTheControlsAndHud () {
		GameControlManager manager = StartLevel ();
		GameControlManager.isPause = true;
		Host.Frame ();
		Assert.True (manager.PauseScreen.activeSelf);
		Assert.False (manager.TouchControl.activeSelf || manager.HUDElements[0].activeSelf);
		Assert.False (manager.GetComponent<TouchControl> ().enabled);
		Assert.False (manager.Level_number.GetComponent<MeshRenderer> ().enabled);
		GameControlManager.isPause = false;
		Host.Frame ();
		Assert.False (manager.PauseScreen.activeSelf);
		Assert.True (manager.TouchControl.activeSelf && manager.HUDElements[0].activeSelf);
		Assert.True (manager.GetComponent<TouchControl> ().enabled);
	}

	[Fact]
	public void EscapeOpensTheExitPromptWhichBlocksPlayUntilNo () {
		GameControlManager manager = StartLevel ();
		Host.SetKey (KeyCode.Escape, true);
		Host.Frame ();
		Assert.True (manager.Promtscreen.activeSelf);
		Assert.True (GameControlManager.is_promt_activated);
		Assert.False (manager.HUDElements[0].activeSelf);
		// The prompt's "no" flag lives on MainMenuScript, so the level's prompt shares it with the
		// menus.
		MainMenuScript.is_promt_no_clicked = true;
		Host.Frame ();
		Assert.False (manager.Promtscreen.activeSelf);
		Assert.True (manager.HUDElements[0].activeSelf);
	}
}
