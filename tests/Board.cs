// Play on the board, through the example's scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class Board : Play {
	private static string key = Property.SaveVersion();

	private int pieces() {
		return Engine.live().Count(go => go.tag.StartsWith("coin"));
	}

	private bool playing(string obj, string clip) {
		return GameObject.Find(obj).animation.IsPlaying(clip);
	}

	[Fact]
	public void aTapDropsACoinOnTheThrowAreaOnlyFourQuicklyAtMostAndNoneWithoutCoins() {
		start();
		// (240,100) lies outside the throw area, so nothing drops and the board keeps its 20
		// coins.
		host.tap(240, 100);
		Assert.Equal(20, count("coin"));
		host.tap(100, 420);
		Assert.Equal(21, count("coin")); // and the first throw's gem
		Assert.Single(Engine.live(), go => go.tag.StartsWith("gem"));
		Assert.False(onScreen("en_touch1"));
		// These taps and the one at (390,480) come in quick succession and only four of the five
		// drop, so 20 coins become 24 and the score falls from 50 to 46, one per throw.
		host.tap(180, 420);
		host.tap(260, 420);
		host.tap(340, 420);
		host.tap(390, 480);
		Assert.Equal(24, count("coin"));
		Assert.Contains("Score \"46\"", host.show());

		// fresh leaves the prefs in memory, so setting coinNum to 0 here leaves the new run with
		// nothing to throw; the tap shows the no-coin hint instead of dropping a coin.
		fresh();
		PlayerPrefs.SetInt(key + "coinNum", 0);
		start();
		host.tap(240, 420);
		Assert.Equal(20, count("coin"));
		Assert.True(onScreen("en_noCoin"));
	}

	[Fact]
	public void whatFallsInThePocketScoresAndStartsItsAction() {
		start();
		host.pocket("coin");
		host.pocket("coinSilver");
		Assert.Equal(18, count("coin")); // and one changed
		host.wait(0.8f);
		Assert.Contains("Score \"53\"", host.show());
		host.pocket("coinGreen");
		host.pocket("coinBlue");
		host.pocket("coinRed");
		host.wait(0.2f);
		// Pocketing the three colours in a row is expected to show the third-combo image and the
		// images of the three actions they start.
		Assert.True(onScreen("conti3Image"));
		Assert.True(onScreen("WallImage") && onScreen("LongImage") && onScreen("BigImage"));
		host.wait(1.2f);
		Assert.True(playing("BoxWall1", "Wall1") && playing("BoxWall2", "Wall2"));
		Assert.Equal(1, count("coinLong"));
		Assert.Equal(16, count("coin")); // one stretched, one changed by the combo
		host.find("coinBig");
		int n = pieces();
		// A pocketed big coin is expected to leave three more pieces on the board than there were
		// before.
		host.pocket("coinBig");
		Assert.Equal(n + 3, pieces());
		// Pocketing gem 3 adds one to its stock and shows its pickup image.
		host.pocket("gem03");
		host.wait(0.2f);
		Assert.Equal(1, GemState.getGemNum(3));
		Assert.True(onScreen("gemGetImage3"));
		Assert.Contains("Score \"61\"", host.show());
	}

	[Fact]
	public void whatFallsOffASideVanishesAfterTwoSecondsWithAParticle() {
		start();
		GameObject coin = host.find("coin");
		// A coin off the side leaves the count at once, but its object lives about two seconds:
		// still there after 1.2, gone after 2.1.
		host.side("coin");
		Assert.Equal(19, count("coin"));
		host.wait(1.2f);
		Assert.True(coin != null);
		host.wait(0.9f);
		Assert.True(coin == null);
		Assert.NotNull(GameObject.Find("particle"));
		// Losing a coin off the side leaves the player's 50 coins unchanged.
		Assert.Equal(50, CoinState.get());
	}

	[Fact]
	public void twentyScoredCoinsRaiseTheLevelWithItsShowAndABonus() {
		// host.start with only a short wait, instead of start(), so the twenty coins are pocketed
		// during the camera's intro.
		host.start();
		host.wait(0.1f);
		for (int i = 0; i < 20; i++) {
			host.pocket("coin");
		}
		// The level-up show takes time, so 3.2 seconds pass before the new level and its point
		// goal are read.
		host.wait(3.2f);
		string screen = host.show();
		Assert.Contains("Lv \"Lv002\"", screen);
		Assert.Contains("Point \"20/40\"", screen);
		Assert.True(onScreen("en_lvup"));
		// Frames are stepped until the level-up image leaves; then at least one of the listed
		// bonus images must exist.
		while (onScreen("en_lvup")) {
			host.frame();
		}
		Assert.Contains(new[] { "actionCoin4", "actionCoinCh", "BigImage", "WallImage" }, name => GameObject.Find(name) != null);
	}

	[Fact]
	public void aBigCoinLandingShakesTheBoardAndLetsTheNextOneDrop() {
		start();
		// Two pocketed red coins are expected to bring one more big coin within 1.3 seconds.
		int big = count("coinBig");
		host.pocket("coinRed");
		host.pocket("coinRed");
		host.wait(1.3f);
		Assert.Equal(big + 1, count("coinBig"));
		// Landing shakes the base and pushes coins upward; iPhoneUtils.Vibrate prints Vibrate to
		// the console, which Play redirects into output.
		host.land("coinBig");
		Assert.True(playing("Base1", "Shake"));
		Assert.True(host.find("coin").rigidbody.force.y > 0);
		Assert.Contains("Vibrate", output.ToString());
		// The landing also lets a further big coin drop, so the count rises by two in all.
		Assert.Equal(big + 2, count("coinBig"));
	}

	[Fact]
	public void coinsComeBackWhileAwayAndEveryThirtySeconds() {
		// The last coin-up was 11 minutes ago, so the first frame already brings the saved 40 to
		// 42.
		PlayerPrefs.SetInt(key + "coinNum", 40);
		PlayerPrefs.SetString(key + "coinUpDate", DateTime.Now.AddMinutes(-11).ToString());
		host.start();
		host.frame();
		Assert.Equal(42, CoinState.get());

		fresh();
		PlayerPrefs.SetString(key + "coinUpDate", DateTime.Now.AddSeconds(-25).ToString());
		// The time is written under Korean formatting here and read back under the invariant
		// culture further down, so parsing must not depend on the culture it was written in.
		CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
		start();
		// 25 of the 30 seconds are gone and start() waits 3 more, so about 2 remain, inside the
		// range 1 to 4.
		Assert.Matches("CoinUpCounter \"[1-4]\"", host.show());
		host.wait(2.5f);
		// When the counter runs out one coin comes back, giving 41, and the counter restarts near
		// 30.
		Assert.Contains("Score \"41\"", host.show());
		Assert.Matches("CoinUpCounter \"(2[7-9]|30)\"", host.show());

		// The time saved under Korean reads back under another language.
		PlayerPrefs.Save();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The saved time is expected to read back in the next run, leaving 24 to 28 seconds on the
		// counter.
		fresh();
		start();
		Assert.Matches("CoinUpCounter \"2[4-8]\"", host.show());
	}

	[Fact]
	public void aNewRunResumesWhatWasSavedEveryTwentySeconds() {
		host.start();
		host.wait(0.1f);
		host.pocket("coinSilver");
		host.pocket("gem01");
		// 20.2 seconds covers the periodic save; the next run then resumes the coins, level point
		// and gem it recorded.
		host.wait(20.2f);
		fresh();
		host.start();
		host.frame();
		Assert.Equal(52, CoinState.get());
		Assert.Equal(1, LvState.getNowPoint());
		Assert.Equal(1, GemState.getGemNum(1));
	}

	[Fact]
	public void aGemThatMakesAJewelAffordableBlinksTheHintUntilTheMenuOpens() {
		// Every jewel up to 15 is made twice, so jewel 16 is the first one unmade and it is
		// unlocked.
		for (int i = 0; i < 16; i++) {
			PlayerPrefs.SetInt(key + "jewel" + i, 2);
		}
		PlayerPrefs.SetInt(key + "jem1", 5);
		PlayerPrefs.SetInt(key + "jem4", 3);
		PlayerPrefs.SetInt(key + "jem7", 5);
		PlayerPrefs.SetInt(key + "jem10", 2);
		start();
		host.pocket("gem10"); // the last gem for jewel 16, the one unmade and unlocked
		bool blinked = false;
		// The hint blinks, so a single frame may miss it; up to 40 frames are stepped until it
		// shows.
		for (int i = 0; i < 40 && !blinked; i++) {
			host.frame();
			blinked = onScreen("en_tsukureru");
		}
		Assert.True(blinked);
		// Opening the jewel menu is expected to stop the hint: for 40 frames after returning to
		// the board it never shows.
		host.tap(400, 700);
		Assert.Equal(DisplayState.ORE, DisplayState.getState());
		host.wait(0.5f);
		host.escape();
		host.wait(0.5f);
		Assert.Equal(DisplayState.MAIN, DisplayState.getState());
		for (int i = 0; i < 40; i++) {
			host.frame();
			Assert.False(onScreen("en_tsukureru"));
		}
	}

	[Fact]
	public void theDebugSwitchesWork() {
		PlayerPrefs.SetInt(key + "coinNum", 0);
		Property.fps = Property.gemplus = Property.reset = Property.autoTest = true;
		start();
		Assert.Contains("jewel make 25 m=", output.ToString());
		Assert.Matches("FPS \"(2[7-9]|3[0-9])\"", host.show());
		Property.auto = Property.autoReset = Property.autoJewel = true;
		// (140,20) is the gemplus button: it leaves 50 coins and 1000 of gem 0, and with the auto
		// switches on, one frame takes the coins to 46 and makes jewel 0.
		host.tap(140, 20);
		Assert.Equal(50, CoinState.get());
		Assert.Equal(1000, GemState.getGemNum(0));
		host.frame();
		Assert.Equal(46, CoinState.get());
		Assert.Equal(1, JewelState.num[0]);
		// (35,20) undoes it: jewel 0 goes back to 0 and the coins to 50.
		host.tap(35, 20);
		Assert.Equal(0, JewelState.num[0]);
		Assert.Equal(50, CoinState.get());
	}
}
