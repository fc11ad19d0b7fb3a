// The rules that play rests on, through the game's own classes with PlayerPrefs fresh.
using System;
using UnityEngine;
using Xunit;

public class Rules : Play {
	[Fact]
	public void diceDrawsByWeightAndNeverAZeroWeight() {
		int[] drawn = new int[3];
		for (int i = 0; i < 3000; i++) {
			// Weights 1, 0, 3: index 1 never comes up and index 2 about three times as often as
			// index 0 (near 2250 to 750 in 3000 draws); the range of 2 to 4 times leaves room for
			// chance.
			drawn[Util.dice(new int[] { 1, 0, 3 })]++;
		}
		Assert.Equal(0, drawn[1]);
		Assert.InRange(drawn[2], 2 * drawn[0], 4 * drawn[0]);
	}

	[Fact]
	public void scrollStaysInRangeAndADragUpLowersTheOffset() {
		// With range 100 the offset stays between -100 and 0.
		Scroll.reset(100);
		Input.touches.Add(new Touch { deltaPosition = new Vector2(0, 40), deltaTime = 0.03f, phase = TouchPhase.Moved });
		// frameCount is advanced before each new touch; a second call in the same frame gives -40
		// again, not -80.
		Time.frameCount++;
		Assert.Equal(-40, Scroll.detect());
		Assert.Equal(-40, Scroll.detect());
		Time.frameCount++;
		Input.touches[0] = new Touch { deltaPosition = new Vector2(0, 500), deltaTime = 0.03f, phase = TouchPhase.Moved };
		// A drag up of 500 would pass -100, so the offset stops there; the drag down of 900 stops
		// at 0.
		Assert.Equal(-100, Scroll.detect());
		Time.frameCount++;
		Input.touches[0] = new Touch { deltaPosition = new Vector2(0, -900), deltaTime = 0.03f, phase = TouchPhase.Moved };
		Assert.Equal(0, Scroll.detect());
		// Input is shared, so the touch is cleared for the tests after.
		Input.touches.Clear();
	}

	[Fact]
	public void fourThrowsAreAllowedAndCoinsComeBackAfterTimeAway() {
		CoinState.init();
		// Four throws are allowed: each succeeds and the fifth is refused.
		CoinState.setAllowCoinNum();
		for (int i = 0; i < 4; i++) {
			Assert.True(CoinState.subAllowCoin());
		}
		Assert.False(CoinState.subAllowCoin());

		// 40 coins with the last coin-up 11 minutes ago come back as 42.
		PlayerPrefs.SetInt(Property.SaveVersion() + "coinNum", 40);
		PlayerPrefs.SetString(Property.SaveVersion() + "coinUpDate", DateTime.Now.AddMinutes(-11).ToString());
		CoinState.init();
		CoinState.setAllowCoinNum();
		Assert.Equal(42, CoinState.get());
	}

	[Fact]
	public void levelsNeedTwentyPointsThenMore() {
		// From level 1, 80 points reach level 5 with 110 needed next.
		LvState.reset();
		LvState.init();
		for (int i = 0; i < 80; i++) {
			LvState.addNowPoint();
		}
		Assert.Equal(5, LvState.getLv());
		Assert.Equal(110, LvState.getNextPoint());
		// Reading the level-up flag clears it, so a second read is false.
		Assert.True(LvState.getLvupFlag());
		Assert.False(LvState.getLvupFlag());
	}

	[Fact]
	public void aJewelIsMadeOnlyWithItsGems() {
		GemState.init();
		JewelState.init();
		// Without gems jewel 0 cannot be made; with gems 1, 2 and 10 it takes one of each, leaving
		// the extra gem 10.
		Assert.False(JewelState.make(0));
		GemState.addGemNum(1, 1);
		GemState.addGemNum(2, 1);
		GemState.addGemNum(10, 2);
		Assert.True(JewelState.make(0));
		Assert.Equal(1, JewelState.num[0]);
		Assert.Equal(0, GemState.getGemNum(1));
		Assert.Equal(1, GemState.getGemNum(10));
	}

	[Fact]
	public void jewelFifteenIsLockedUntilJewelZeroIsMadeTwice() {
		JewelState.init();
		// Jewels 0 to 14 made once keep jewel 15 locked and point the hint at jewel 0; making
		// jewel 0 a second time unlocks 15 and the hint becomes -1.
		JewelState.num[0] = 1;
		JewelState.num[1] = 1;
		for (int i = 2; i <= 14; i++) {
			JewelState.num[i] = 1;
		}
		Assert.False(JewelState.canMake(15));
		Assert.Equal(0, JewelState.getHintIndex());
		JewelState.num[0] = 2;
		Assert.True(JewelState.canMake(15));
		Assert.Equal(-1, JewelState.getHintIndex());
	}

	[Fact]
	public void gemsAreDrawnByTheRecipeOfTheFirstUnmadeJewel() {
		JewelState.init();
		// While jewel 0 is unmade only its gems 1, 2 and 10 are drawn; once it is made, the draws
		// come from 0, 7, 9 and 10.
		for (int i = 0; i < 200; i++) {
			Assert.Contains(GemState.getDiceGemIndex(), new[] { 1, 2, 10 });
		}
		JewelState.num[0] = 1;
		for (int i = 0; i < 200; i++) {
			Assert.Contains(GemState.getDiceGemIndex(), new[] { 0, 7, 9, 10 });
		}
	}
}
