/*
 * Checks that loading Splash and advancing a single frame switches to MainMenu with the banner
 * shown.
 */
using UnityEngine;
using Xunit;

public class StartTests : Scene {

	[Fact]
	public void SplashAsksForTheMainMenuAfterOneFrame () {
		Host.Load ("Splash");
		Host.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.True (GSSdk.Instance.banner.shown);
		Assert.NotNull (Find ("MainMenu"));
	}
}
