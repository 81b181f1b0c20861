/*
 * Drives the Fight scene through player commands and checks the FightManager's roll against the
 * dice and board sprites. It also checks the bowl's animator bools and visibility, the vibration
 * count and the AdMob calls in order. Rolled reads the manager's three results. Sprite paths can
 * be compared because Resources.Load names placeholder assets by their path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : Game
{
	static int[] Rolled()
	{
		FightManager manager = SingletonMono<FightManager>.instance;
		return new[] { manager.kq1, manager.kq2, manager.kq3 };
	}

	static void AssertBoardShowsTheRoll()
	{
		for (int i = 0; i < 3; i++)
			Assert.Equal("Sprites/Hinh/" + Rolled()[i], SpriteOf("Board/" + (i + 1)));
	}

	[Fact]
	public void FightOpensWithMusicDicePicturesAndAdsEachTime()
	{
		string[] ads = { "banner created", "banner requested", "interstitial requested", "interstitial shown" };
		Run("Fight");
		Assert.True(Playing("FightManager"));
		for (int i = 0; i < 3; i++)
			Assert.Equal("Sprites/" + Rolled()[i], SpriteOf("mo/xingau" + (i + 1)));
		AssertBoardShowsTheRoll();
		Assert.False(Shows("heo"));
		Assert.Equal(ads, AdMobPlugin.calls);

		// The call list is static and keeps growing across scenes, so it is emptied here to check
		// that entering Fight again repeats the same four calls.
		AdMobPlugin.calls.Clear();
		Run("Home", "Fight");
		Assert.Equal(ads, AdMobPlugin.calls);
	}

	[Fact]
	public void XocFightShakesThroughTheBowlStates()
	{
		Run("Fight", "XocFight");
		Animator bowl = Find("diaAnim").GetComponent<Animator>();
		Assert.True(bowl.GetBool("xoc") && Shows("mo"));
		// After ShakeSeconds, which is 1, the shake has ended and xoc is off; the dice are
		// expected only half a second later.
		Run("wait 1");
		Assert.False(bowl.GetBool("xoc") || Shows("mo"));
		Run("wait 0.5");
		Assert.True(Shows("mo"));
		Assert.Equal("Sprites/" + Rolled()[0], SpriteOf("mo/xingau1"));
	}

	[Fact]
	public void ShakeInFightVibratesOncePerRound()
	{
		Run("Fight", "shake", "shake");
		Assert.Equal(1, Handheld.vibrations);
		Assert.True(Shows("diaAnim") && Shows("btnMo"));
	}

	[Fact]
	public void MoFightOpensOnlyAfterTheShakeAndShowsTheRoll()
	{
		// MoFight right after XocFight, in the middle of the shake, must leave heo hidden and
		// btnMo shown.
		Run("Fight", "XocFight", "MoFight");
		Assert.False(Shows("heo"));
		Assert.True(Shows("btnMo"));
		Run("wait 1.6", "MoFight");
		Assert.True(Shows("heo") && Shows("btnXoc"));
		Assert.False(Shows("diaAnim"));
		AssertBoardShowsTheRoll();
		Animator bowl = Find("diaAnim").GetComponent<Animator>();
		Assert.True(bowl.GetBool("mo"));
		Run("XocFight");
		Assert.False(bowl.GetBool("mo") || Shows("heo"));
	}

	[Fact]
	public void TheBannerButtonShowsTheBanner()
	{
		Run("Fight", "ShowBannerAdvertisement");
		Assert.Equal("banner shown", AdMobPlugin.calls.Last());
	}
}
