/*
 * Loads the selection screen, optionally with saved unlock counts in PlayerPrefs, and checks the
 * bus and level pickers. The checks cover which entries are unlocked, their sprite ids, scales and
 * button states, the unlock prompt, and the paging arrows and strip. Saved counts are written
 * before the load so the screen can read them on its first frame.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : Scene {

	static void OpenSelection (int busesSaved = 0, int levelsSaved = 0) {
		// A count of zero writes no key at all. These tests then expect two unlocked buses and one
		// unlocked level.
		if (busesSaved > 0) {
			PlayerPrefs.SetInt ("BusSimulator2015_UnlockedBus", busesSaved);
		}
		if (levelsSaved > 0) {
			PlayerPrefs.SetInt ("BusSimulator2015_UnlockedLevel", levelsSaved);
		}
		Host.Load ("SelectionScreen");
		Host.Frame ();
	}

	static void ShowLevels () {
		SelectionScreen.isBusSelectionScreen = false;
		SelectionScreen.isLevelSelectionScreen = true;
		Host.Frame ();
	}

	[Fact]
	public void BusSelectionShowsTwoUnlockedBusesAndTheFirstSelected () {
		OpenSelection ();
		// Sprite ids are only pinned per bus and lock state; bus 3 is also muted while bus 2 is
		// audible.
		Assert.Equal (2, BusSelectionManager.unlockedBus);
		Assert.True (Find ("BusSelectionScreen").activeSelf);
		Assert.False (Find<BusStatus> ("Bus2").locked);
		Assert.Equal (20, Find<tk2dSprite> ("Bus1").spriteId);
		Assert.Equal (31, Find<tk2dSprite> ("Bus2").spriteId);
		Assert.Equal (42, Find<tk2dSprite> ("Bus3").spriteId);
		Assert.Equal (0f, Find<tk2dButton> ("Bus3").audioSource.volume);
		Assert.Equal (1f, Find<tk2dButton> ("Bus2").audioSource.volume);
		Assert.Equal (11, Find<tk2dSprite> ("SelectedBusImage").spriteId);
	}

	[Fact]
	public void SavedBusesUnlockAndTheChosenBusShowsItsPicture () {
		OpenSelection (busesSaved: 9);
		// The new selection needs one more frame before SelectedBusImage changes; bus 1's id
		// changes too once another bus is chosen.
		BusSelectionManager.selected_bus = 9;
		Host.Frame ();
		Assert.Equal (28, Find<tk2dSprite> ("Bus9").spriteId);
		Assert.Equal (38, Find<tk2dSprite> ("SelectedBusImage").spriteId);
		Assert.Equal (30, Find<tk2dSprite> ("Bus1").spriteId);
	}

	[Fact]
	public void UnlockPromptShowsItsMessageAndSwipingTurnsBusCollidersOff () {
		OpenSelection ();
		BusSelectionManager.BusUnlockMessage = "Clear level 8";
		BusSelectionManager.ShowUnlockBusPrompt = true;
		// While a swipe is in progress the bus colliders are expected to be off; afterwards the
		// prompt can no longer be found and the colliders are back on.
		tk2dUIScrollableArea.isSwipeScrollingInProgress = true;
		Host.Frame ();
		Assert.Equal ("Clear level 8", Find<tk2dTextMesh> ("UnlockBusText").text);
		Assert.False (Find<BoxCollider> ("Bus3").enabled);
		BusSelectionManager.ShowUnlockBusPrompt = false;
		tk2dUIScrollableArea.isSwipeScrollingInProgress = false;
		Host.Frame ();
		Assert.Null (GameObject.Find ("BusUnlockPrompt"));
		Assert.True (Find<BoxCollider> ("Bus3").enabled);
	}

	[Fact]
	public void LevelSelectionUnlocksOneLevelAndEnlargesTheSelectedOne () {
		OpenSelection ();
		LevelSelectionManager.selected_level = 0;
		ShowLevels ();
		// Once levels are shown, Find no longer sees the bus screen.
		Assert.Null (Find ("BusSelectionScreen"));
		Assert.Equal (1, LevelSelectionManager.UnlockedLevelNumber);
		Assert.True (Find<tk2dButton> ("LevelButton1").enabled);
		Assert.Equal (2, Find<tk2dSprite> ("LevelButton1").spriteId);
		// The selected level is drawn at scale 2 and the others at 1.5; a locked level also has a
		// disabled button and a hidden LevelText child.
		Assert.Equal (2f, Find ("LevelButton1").transform.localScale.x);
		Assert.False (Find<tk2dButton> ("LevelButton2").enabled);
		Assert.False (Find ("LevelButton2").transform.FindChild ("LevelText").gameObject.activeSelf);
		Assert.Equal (1.5f, Find ("LevelButton2").transform.localScale.x);
	}

	[Theory]
	[InlineData (6, 6)]
	[InlineData (20, 20)]
	[InlineData (25, 20)]
	public void SavedLevelsUnlockUpToTheTwentyLevels (int saved, int expected) {
		OpenSelection (levelsSaved: saved);
		ShowLevels ();
		Assert.Equal (expected, LevelSelectionManager.UnlockedLevelNumber);
		Assert.True (Find<tk2dButton> ("LevelButton" + expected).enabled);
	}

	[Fact]
	public void ArrowsFollowTheScreenAndTheStripEasesToIt () {
		OpenSelection ();
		ShowLevels ();
		Assert.False (Find ("LevelSelectionScreen").transform.FindChild ("LeftArrow").gameObject.activeSelf);
		// On screen 1 both arrows show. One frame moves the strip from 0 to -1.5, a tenth of the
		// way, and after 2 seconds it settles at -15. Screen 0 hides the left arrow and screen 3
		// hides the right one.
		LevelSelectionManager.CurrentScreen = 1;
		Host.Frame ();
		Assert.True (Find ("LeftArrow").activeSelf && Find ("RightArrow").activeSelf);
		Assert.Equal (-1.5f, Find ("RootLevel").transform.localPosition.x, 3);
		Host.Run (2);
		Assert.Equal (-15f, Find ("RootLevel").transform.localPosition.x, 1);
		LevelSelectionManager.CurrentScreen = 3;
		Host.Frame ();
		Assert.False (Find ("LevelSelectionScreen").transform.FindChild ("RightArrow").gameObject.activeSelf);
	}
}
