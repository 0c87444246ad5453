/*
 * Drives the main-menu and selection scenes through their static flags: each test loads a scene,
 * runs one frame so the scripts read the flags, and checks which panels, sprites and prompts are
 * active. The flags are statics shared by every scene and test, so OpenMenu clears them before
 * each load. The exit prompt's flags are expected to be reset to false by the frame that acts on
 * them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene {

	static MainMenuScript OpenMenu () {
		// Statics survive between tests and scene loads, so every flag a test may set is cleared
		// here; one left true would open a panel or prompt on the first frame.
		MainMenuScript.isInstruction = MainMenuScript.isOption = MainMenuScript.leader_board_screen_active = false;
		MainMenuScript.sound_on = MainMenuScript.music_on = false;
		MainMenuScript.is_menu_exit_clicked = MainMenuScript.is_promt_no_clicked = false;
		Host.Load ("MainMenu");
		// This first frame lays out the panels from the flags just cleared.
		Host.Frame ();
		return Find<MainMenuScript> ("MainMenu");
	}

	[Fact]
	public void MainMenuShowsTheBannerAndPanelsFollowTheirFlags () {
		// Hiding the banner first means the later check passes only if loading the menu shows it
		// again.
		GSSdk.Instance.HideBanner ();
		MainMenuScript menu = OpenMenu ();
		Assert.True (GSSdk.Instance.banner.shown);
		Assert.True (menu.SplashScreen.activeSelf);
		Assert.False (menu.CreditScreen.activeSelf || menu.InstructionScreen.activeSelf || menu.OptionScreen.activeSelf || menu.Leaderboard.activeSelf);
		MainMenuScript.isMainMenu = false;
		// All four panel flags are raised together, and the check below expects all four panels
		// active at once.
		MainMenuScript.isCredit = MainMenuScript.isInstruction = MainMenuScript.isOption = MainMenuScript.leader_board_screen_active = true;
		Host.Frame ();
		Assert.False (menu.SplashScreen.activeSelf);
		Assert.True (menu.CreditScreen.activeSelf && menu.InstructionScreen.activeSelf && menu.OptionScreen.activeSelf && menu.Leaderboard.activeSelf);
	}

	[Fact]
	public void SoundAndMusicButtonsShowTheirOnOffSprites () {
		MainMenuScript menu = OpenMenu ();
		Assert.Equal (6, menu.SoundButton.GetComponent<tk2dSprite> ().spriteId);
		Assert.Equal (3, menu.MusicButton.GetComponent<tk2dSprite> ().spriteId);
		// Only the statics change here, yet the next frame must swap both sprite ids, so the
		// buttons follow the flags on every frame and not only at load.
		MainMenuScript.sound_on = MainMenuScript.music_on = true;
		Host.Frame ();
		Assert.Equal (7, menu.SoundButton.GetComponent<tk2dSprite> ().spriteId);
		Assert.Equal (2, menu.MusicButton.GetComponent<tk2dSprite> ().spriteId);
	}

	[Fact]
	public void ExitPromptOpensOnEscapeOrExitAndNoHidesItEachActingOnce () {
		MainMenuScript menu = OpenMenu ();
		Assert.False (menu.Promtscreen.activeSelf);
		Host.SetKey (KeyCode.Escape, true);
		Host.Frame ();
		Assert.True (menu.Promtscreen.activeSelf);
		// "No" must hide the prompt within one frame and clear its own flag, so one click acts
		// only once; the exit flag below is consumed the same way.
		MainMenuScript.is_promt_no_clicked = true;
		Host.Frame ();
		Assert.False (menu.Promtscreen.activeSelf);
		Assert.False (MainMenuScript.is_promt_no_clicked);
		MainMenuScript.is_menu_exit_clicked = true;
		Host.Frame ();
		Assert.True (menu.Promtscreen.activeSelf);
		Assert.False (MainMenuScript.is_menu_exit_clicked);
	}

	[Theory]
	[InlineData ("OnApplicationQuit")]
	[InlineData ("OnApplicationPause")]
	public void QuittingOrPausingResetsTheStoredScore (string message) {
		OpenMenu ();
		PlayerPrefs.SetInt ("bus_simulation_score", 120);
		// SendMessage calls the named message method on the menu object directly, with no real
		// quit or pause taking place.
		Find ("MainMenu").SendMessage (message);
		Assert.Equal (0, PlayerPrefs.GetInt ("bus_simulation_score"));
	}

	[Fact]
	public void SelectionScreenOpensOnBusesSwitchesToLevelsAndSharesTheExitPrompt () {
		Host.Load ("SelectionScreen");
		Host.Frame ();
		SelectionScreen screen = Find<SelectionScreen> ("SelectionScreen");
		Assert.True (screen.BusSelectionScreen.activeSelf);
		Assert.False (screen.LevelSelectionScreen.activeSelf);
		SelectionScreen.isBusSelectionScreen = false;
		SelectionScreen.isLevelSelectionScreen = true;
		// The main menu's exit and "no" flags are expected to drive the selection screen's prompt
		// as well, so both scenes read the same statics.
		MainMenuScript.is_menu_exit_clicked = true;
		Host.Frame ();
		Assert.False (screen.BusSelectionScreen.activeSelf);
		Assert.True (screen.LevelSelectionScreen.activeSelf);
		Assert.True (screen.Promtscreen.activeSelf);
		MainMenuScript.is_promt_no_clicked = true;
		Host.Frame ();
		Assert.False (screen.Promtscreen.activeSelf);
	}
}
