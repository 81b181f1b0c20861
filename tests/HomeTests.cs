using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : Game
{
	[Fact]
	public void HomeOpensWithSoundAndVibrateOn()
	{
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(1, HomeManager.vibrate);
		Assert.Equal("Sprites/vibrate", Find("btnvibrate").GetComponent<Image>().sprite.name);
		Assert.Equal("Sprites/sound", Find("btnmute").GetComponent<Image>().sprite.name);
		AudioSource music = Find("HomeManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.False(Shows("dialog") || Shows("COVER"));
	}
}
