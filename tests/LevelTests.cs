using UnityEngine;
using Xunit;

public class LevelTests : Scene {

	[Fact]
	public void LevelOneIsDrivenParkedBoardedAndCleared () {
		GameControlManager manager = StartLevel ();
		ClearLevel ();
		Assert.True (manager.LevelClearScreen.activeSelf);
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
}
