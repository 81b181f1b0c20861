/*
 * Tests for the Home scene: its start state, the sound and vibrate toggles, the quit dialog opened
 * by back, scene navigation, and music in each scene. To prove that a setting persists, a test
 * overwrites the static HomeManager field and then constructs a new Player, so the value it sees
 * must have been reloaded from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class HomeTests : Game
{
	[Fact]
	public void HomeOpensWithSoundAndVibrateOn()
	{
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(1, HomeManager.vibrate);
		Assert.Equal("Sprites/vibrate", SpriteOf("btnvibrate"));
		Assert.Equal("Sprites/sound", SpriteOf("btnmute"));
		Assert.True(Playing("HomeManager"));
		Assert.True(Find("HomeManager").GetComponent<AudioSource>().loop);
		Assert.False(Shows("dialog") || Shows("COVER"));
	}

	[Fact]
	public void SoundTogglesMuteAndARestartKeepsIt()
	{
		Run("Sound");
		Assert.Equal("Sprites/mute", SpriteOf("btnmute"));
		Assert.False(Playing("HomeManager"));
		// Setting the static to 0 means a 1 after the restart can only come from the saved prefs.
		HomeManager.mute = 0;
		player = new Player();
		Assert.Equal(1, HomeManager.mute);
		Assert.Equal("Sprites/mute", SpriteOf("btnmute"));
		Assert.False(Playing("HomeManager"));

		Run("Sound");
		Assert.Equal("Sprites/sound", SpriteOf("btnmute"));
		Assert.True(Playing("HomeManager"));
		// The default of -1 tells a saved 0 apart from a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("mute", -1));
	}

	[Fact]
	public void VibrateOffIsKeptAndStopsShakeToRoll()
	{
		Run("Vibrate");
		Assert.Equal("Sprites/unvibrate", SpriteOf("btnvibrate"));
		HomeManager.vibrate = 1;
		player = new Player();
		Assert.Equal("Sprites/unvibrate", SpriteOf("btnvibrate"));

		// With vibrate off, a shake in Main and then in Fight starts no roll and adds no
		// vibration.
		Run("Play", "shake");
		Assert.False(Shows("diaAnim"));
		Run("Home", "Fight", "shake");
		Assert.Equal(0, Handheld.vibrations);
		Assert.False(Shows("diaAnim"));

		Run("Home", "Vibrate");
		Assert.Equal("Sprites/vibrate", SpriteOf("btnvibrate"));
		Assert.Equal(1, PlayerPrefs.GetInt("vibrate", -1));
	}

	[Fact]
	public void BackAsksBeforeQuitting()
	{
		Run("back");
		Assert.True(Shows("dialog") && Shows("COVER"));
		Run("NoQuit");
		Assert.False(Shows("dialog") || Shows("COVER"));
		Run("back", "Quit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ButtonsAndBackMoveBetweenScenes()
	{
		// The steps are read as pairs of a command and the scene expected after it, so "back" in
		// Main returns Home, and "Home" in Fight stays on Home.
		string[] steps = { "Play", "Main", "back", "Home", "Fight", "Fight", "Home", "Home", "LeaderBoard", "LeaderBoard",
			"Home", "Home", "Fight", "Fight", "back", "Home", "Play", "Main", "Home", "Home" };
		for (int i = 0; i < steps.Length; i += 2)
		{
			Run(steps[i]);
			Assert.Equal(steps[i + 1], Application.loadedLevelName);
		}
		Assert.False(Shows("dialog"));
	}

	[Fact]
	public void ScenesPlayMusicUnlessMuted()
	{
		Run("LeaderBoard");
		Assert.True(Playing("LeaderBoardManager"));
		// Muting at Home silences the music of each later scene, as the next checks of Main and
		// Fight also show.
		Run("Home", "Sound", "LeaderBoard");
		Assert.False(Playing("LeaderBoardManager"));
		Run("Home", "Play");
		Assert.False(Playing("GameManager"));
		Run("Home", "Fight");
		Assert.False(Playing("FightManager"));
	}
}
