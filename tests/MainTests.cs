/*
 * Tests for the Main betting table. They drive it with commands and read the GameManager
 * singleton: kq1 to kq3 are the three shown dice faces, yourMoney is the balance, menhGiaDangDanh
 * is the chosen stake and dadanh holds the stakes per face. Faces 1 to 6 line up with the bets
 * array and with the children "Board/1" to "Board/6". The "wait" commands advance time, and a
 * shake needs about 1.5 s before the dice can be opened.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainTests : Game
{
	/// <summary>
	/// The index is the face minus one, so face 3 maps to "Cua".
	/// </summary>
	static readonly string[] bets = { "Bau", "Ca", "Cua", "Ga", "Nai", "Tom" };

	/// <summary>
	/// The getter is read on each access, so it always follows the current instance after a scene
	/// reload.
	/// </summary>
	static GameManager Manager { get { return SingletonMono<GameManager>.instance; } }

	static int[] Rolled()
	{
		return new[] { Manager.kq1, Manager.kq2, Manager.kq3 };
	}

	/// <summary>Opens Main with 1k, stakes it on a face the roll does not show, and opens.</summary>
	void LoseTheLastThousand()
	{
		PlayerPrefs.SetInt("money", 1000);
		Run("Play", "Xoc", "wait 1.6");
		// Three dice show at most three faces, so some face is always missing. For a roll of 1, 1,
		// 4, lost is 2 and the bet goes on "Ca".
		int lost = Enumerable.Range(1, 6).First(face => !Rolled().Contains(face));
		Run(bets[lost - 1], "Mo", "wait 1");
	}

	[Fact]
	public void MainOpensWithTheBalanceDiceMusicAndOneK()
	{
		Run("Play");
		Assert.Equal("10k", Text("lbMoney"));
		for (int i = 0; i < 3; i++)
			Assert.Equal("Sprites/" + Rolled()[i], SpriteOf("mo/xingau" + (i + 1)));
		AudioSource music = Find("GameManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Contains(music.clip.name, new[] { "Sound/home", "Sound/main" });
		Assert.Equal("Sprites/Button/1k-pressed", SpriteOf("1k"));
		Assert.False(Shows("diaAnim") || Shows("btnMo"));
	}

	[Fact]
	public void SavedBalanceIsKeptUnlessZero()
	{
		PlayerPrefs.SetInt("money", 25000);
		Run("Play");
		Assert.Equal("25k", Text("lbMoney"));
		PlayerPrefs.SetInt("money", 0);
		Run("Home", "Play");
		// A saved balance of 0 is treated like a missing one and reset to 10000.
		Assert.Equal(10000, Manager.yourMoney);
	}

	[Fact]
	public void StakeButtonsChooseAndWarnWhenShort()
	{
		Run("Play", "Money5k");
		Assert.Equal(5000, Manager.menhGiaDangDanh);
		Assert.Equal("Sprites/Button/5k-pressed", SpriteOf("5k"));
		Assert.Equal("Sprites/Button/1k", SpriteOf("1k"));
		Assert.False(Shows("bankodutien"));
		Run("Money20k");
		Assert.Equal("Sprites/Button/20k-pressed", SpriteOf("20k"));
		Assert.Equal("Sprites/Button/5k", SpriteOf("5k"));
		// Against a 10k balance, a 20k stake raises the warning but 5k does not, and the warning
		// hides after 1.5 s.
		Assert.True(Shows("bankodutien"));
		Run("wait 1.5");
		Assert.False(Shows("bankodutien"));
	}

	[Fact]
	public void BetsAreDeductedSummedSavedAndTheFirstShakes()
	{
		Run("Play", "Bau");
		Assert.True(Shows("diaAnim") && Shows("btnMo"));
		Assert.False(Shows("btnXoc"));
		// The first Bau used the default 1k stake, then 2k went on Bau and on Ca: 10000 - 1000 -
		// 2000 - 2000 = 5000, with Bau at 3000 and Ca at 2000.
		Run("Money2k", "Bau", "Ca");
		Assert.Equal(5000, Manager.yourMoney);
		Assert.Equal("5k", Text("lbMoney"));
		Assert.Equal("-2k", LastPopup());
		Assert.Equal(3000, Manager.dadanh[(int)Loai.Bau]);
		Assert.Equal(2000, Manager.dadanh[(int)Loai.Ca]);
		Assert.Equal(new[] { "1000(Clone)", "2000(Clone)" }, ChildrenOf("Board/1"));
		Assert.Equal(new[] { "2000(Clone)" }, ChildrenOf("Board/2"));

		// The new Player sees 5k, so each deduction is saved when the bet is placed.
		player = new Player();
		Run("Play");
		Assert.Equal("5k", Text("lbMoney"));
	}

	[Fact]
	public void ABetAboveTheBalanceIsRefused()
	{
		PlayerPrefs.SetInt("money", 3000);
		// The wait hides the warning raised by choosing 5k, so a warning shown afterward comes
		// from the refused bet itself.
		Run("Play", "Money5k", "wait 1.5", "Cua");
		Assert.True(Shows("bankodutien"));
		Assert.Equal(3000, Manager.yourMoney);
		Assert.Empty(Manager.dadanh);
		Assert.Empty(ChildrenOf("Board/3"));
		Assert.False(Shows("diaAnim"));
	}

	[Fact]
	public void ShakeRollsTheDiceThenAllowsOpening()
	{
		Run("Play", "shake");
		Assert.Equal(1, Handheld.vibrations);
		Assert.True(Shows("diaAnim"));
		Assert.False(Shows("mo"));
		// A second shake during the roll neither vibrates nor restarts it, and the dice appear
		// only after 1.5 s in total.
		Run("shake", "wait 1");
		Assert.Equal(1, Handheld.vibrations);
		Assert.False(Shows("mo"));
		Run("wait 0.5");
		Assert.True(Shows("mo"));
		Run("Bau", "Mo");
		Assert.True(Shows("btnXoc"));
		Assert.False(Shows("diaAnim"));
	}

	[Fact]
	public void MoNeedsABetAndAFinishedShake()
	{
		Run("Play", "Xoc", "wait 1.6", "Mo");
		Assert.True(Shows("haydatcuoc") && Shows("btnMo"));
		Run("wait 2");
		Assert.False(Shows("haydatcuoc"));
		Run("Bau", "Mo");
		Assert.True(Shows("btnXoc"));

		// With no new shake after opening, Mo is refused, and dadanh holds only this round's 1000.
		Run("Bau", "Mo");
		Assert.True(Shows("haydatcuoc") && Shows("btnMo"));
		Assert.Equal(1000, Manager.dadanh[(int)Loai.Bau]);
	}

	[Fact]
	public void OpeningPaysEachMatchingDieTwiceItsStake()
	{
		// A 1k stake on each of the six faces leaves 4000. Each of the three dice then returns
		// 2000 whatever faces repeat, so 3 × 2000 = 6000 comes back and the balance returns to
		// 10000.
		Run(new[] { "Play" }.Concat(bets).Concat(new[] { "wait 1.6", "Mo" }).ToArray());
		Assert.Equal(10000, Manager.yourMoney);
		Assert.Equal(10000, PlayerPrefs.GetInt("money", 0));
		Assert.Equal("+6k", LastPopup());
		for (int face = 1; face <= 6; face++)
		{
			// A winning face keeps only the "an" mark; a losing face keeps its chip and gains
			// "thua".
			string[] marks = Rolled().Contains(face) ? new[] { "an(Clone)" } : new[] { "1000(Clone)", "thua(Clone)" };
			Assert.Equal(marks, ChildrenOf("Board/" + face));
		}
		Assert.Equal("Sprites/" + Rolled()[0], SpriteOf("mo/xingau1"));
	}

	[Fact]
	public void CancelReturnsStakesOnlyWhileTheRoundIsOpen()
	{
		Run("Play", "Bau", "Money2k", "Ca", "HuyCuoc");
		Assert.Equal(10000, Manager.yourMoney);
		// The 1000 on Bau plus the 2000 on Ca comes back as one +3k.
		Assert.Equal("+3k", LastPopup());
		Assert.Empty(Manager.dadanh);
		Assert.Empty(ChildrenOf("Board/1").Concat(ChildrenOf("Board/2")));

		Run("Nai", "wait 1.6", "Mo");
		int after = Manager.yourMoney;
		Run("HuyCuoc");
		Assert.Equal(after, Manager.yourMoney);
	}

	[Fact]
	public void AnEmptyBalanceBlocksPlayAndRefillsAfterACountdown()
	{
		LoseTheLastThousand();
		Assert.Equal("0k", Text("lbMoney"));
		Assert.True(Shows("dangthemtien") && Shows("cover"));
		// While the balance is empty, stake buttons, bets and shaking are all ignored, and the
		// stake stays at 1k.
		Run("Money5k", "Bau", "Xoc");
		Assert.Equal(1000, Manager.menhGiaDangDanh);
		Assert.False(Shows("bankodutien") || Shows("diaAnim"));

		var counted = new List<string>();
		// The countdown text is sampled every 0.1 s for 10 s, and each change is recorded once, so
		// a countdown of 9 down to 0 followed by the refill yields exactly ten entries.
		for (int i = 0; i < 100; i++)
		{
			Run("wait 0.1");
			string shown = Text("dangthemtien/nopthemtien/countdown");
			if (shown != null && (counted.Count == 0 || counted.Last() != shown))
				counted.Add(shown);
		}
		Assert.Equal(new[] { "9", "8", "7", "6", "5", "4", "3", "2", "1", "0" }, counted);
		Assert.Equal("10k", Text("lbMoney"));
		Assert.False(Shows("dangthemtien") || UIButtonManager.disableButton);
	}

	[Fact]
	public void LeavingDuringTheRefillLeavesTheTableOpen()
	{
		LoseTheLastThousand();
		// Coming back mid-countdown gives a 10k balance that accepts bets: 10000 - 1000 = 9000.
		Run("back", "Play", "Bau");
		Assert.Equal(9000, Manager.yourMoney);
		Assert.Equal(1000, Manager.dadanh[(int)Loai.Bau]);
	}

	[Fact]
	public void ARollShowingBauQueuesTheNextFaceInOrder()
	{
		Run("Play");
		int[] order = { (int)Loai.Nai, (int)Loai.Cua, (int)Loai.Ga, (int)Loai.Tom, (int)Loai.Ca };
		int queuedCount = 0;
		// The first lookup needs no modulo because queuedCount is still 0, and -1 marks that no
		// face is queued.
		int queued = Rolled().Contains((int)Loai.Bau) ? order[queuedCount++] : -1;
		for (int roll = 0; roll < 300; roll++)
		{
			Manager.RandomXiNgau();
			if (queued > 0)
				Assert.Contains(queued, Rolled());
			// Each roll that shows Bau queues the next face of the cycle, and the following roll
			// must contain it. The final check requires more than ten queued faces, so the cycle
			// has wrapped at least twice.
			queued = Rolled().Contains((int)Loai.Bau) ? order[queuedCount++ % order.Length] : -1;
		}
		Assert.True(queuedCount > 2 * order.Length);
	}
}
