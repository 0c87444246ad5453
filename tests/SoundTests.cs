/*
 * Runs level 1 and checks SoundManager's audio sources through their play counts and playing
 * state. The checks cover crash and bump sounds on collisions, engine and idle loops following the
 * rear wheel's rpm, win and lose sounds, and the sound setting read from the sound button's
 * sprite.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Scene {

	static SoundManager Sound () {
		return Find<SoundManager> ("SoundManager");
	}

	[Fact]
	public void ASideColliderOrDividerCostsTenHealthWithTheCrashSoundAndABreakerBumps () {
		StartLevel ();
		int health = BusHealth.bus_health;
		// Collision messages are sent directly, each with a Collision built from the struck
		// object. The side collider and the divider each cost ten health and play the crash
		// source; the speed breaker only plays the bump clip.
		Find ("Bus1").SendMessage ("OnCollisionEnter", new Collision (Find ("SideCollider")));
		Host.Frame ();
		Assert.Equal (health - 10, BusHealth.bus_health);
		Assert.Equal (1, Sound ().audiosource1.playCount);
		Find ("Bus1").SendMessage ("OnCollisionEnter", new Collision (Find ("Divider")));
		Find ("Bus1").SendMessage ("OnCollisionEnter", new Collision (Find ("SpeedBreaker")));
		Host.Frame ();
		Assert.Equal (health - 20, BusHealth.bus_health);
		Assert.Equal (2, Sound ().audiosource1.playCount);
		Assert.Equal (1, Sound ().bumpaudiosource.playCount);
		Assert.Same (Sound ().bumpclip, Sound ().bumpaudiosource.clip);
	}

	[Fact]
	public void TheEngineLoopPlaysWhileMovingAndTheIdleLoopOtherwise () {
		StartLevel ();
		MoveBus bus = Find<MoveBus> ("Bus1");
		Host.Frame ();
		Assert.True (Sound ().idleaudiosource.isPlaying);
		Assert.False (Sound ().audiosource.isPlaying);
		// Rpm on the left rear wheel switches between the loops; idle's play count reaches 2
		// because it starts again once the engine stops.
		bus.RL_Wheel.rpm = 50;
		Host.Run (1);
		Assert.True (Sound ().audiosource.isPlaying && Sound ().audiosource.loop);
		Assert.Equal (1, Sound ().audiosource.playCount);
		Assert.False (Sound ().idleaudiosource.isPlaying);
		bus.RL_Wheel.rpm = 0;
		Host.Run (1);
		Assert.False (Sound ().audiosource.isPlaying);
		Assert.True (Sound ().idleaudiosource.isPlaying);
		Assert.Equal (2, Sound ().idleaudiosource.playCount);
	}

	[Fact]
	public void WinAndLoseSoundsPlayOnce () {
		StartLevel ();
		ClearLevel ();
		Assert.Equal (1, Sound ().winaudiosource.playCount);
		StartLevel ();
		// Raising the fail flag directly is enough for the lose sound to play once.
		GameControlManager.isLevelFailed = true;
		Host.Run (1);
		Assert.Equal (1, Sound ().loseaudiosource.playCount);
	}

	[Fact]
	public void TheSoundSettingIsReadFromItsButtonAndTheManagerFollowsIt () {
		StartLevel ();
		Assert.True (SoundOnOff.is_sound_playing);
		Assert.True (Sound ().enabled);
		// Sprite id 7 on the button turns the sound setting off on the next frame, while music
		// stays on; the manager disables itself one frame later.
		Find<tk2dSprite> ("SoundButton").spriteId = 7;
		Host.Frame ();
		Assert.False (SoundOnOff.is_sound_playing);
		Assert.True (SoundOnOff.is_music_playing);
		Host.Frame ();
		Assert.False (Sound ().enabled);
	}
}
