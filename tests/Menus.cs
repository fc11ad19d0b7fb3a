// The jewel menu, making and viewing a jewel, help, shop and the languages.
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from the empty save and new run that Play's constructor prepares.
/// </summary>
public class Menus : Play {
	// Opens the jewel menu by its tab (top right) and waits out its slide.
	private void menu() {
		host.tap(400, 700);
		host.wait(0.5f);
	}

	// Scrolls the open menu by dy; the finger stays still in the next frame, so nothing glides on.
	private void scroll(float dy) {
		host.drag(240, 300, 0, dy);
		host.drag(240, 300, 0, 0);
	}

	private static int state() {
		return DisplayState.getState();
	}

	/// <summary>
	/// The camera's distance from the world origin, which the jewel view tests use as its zoom.
	/// </summary>
	private static float distance() {
		return Vector3.Distance(Camera.main.transform.position, Vector3.zero);
	}

	// A save in which the first n jewels have been made so many times each.
	private static void made(int n, int times) {
		for (int i = 0; i < n; i++) PlayerPrefs.SetInt(Property.SaveVersion() + "jewel" + i, times);
	}

	[Fact]
	public void theJewelMenuShowsGemsValueStarsHintAndNewAndCloses() {
		made(15, 1);
		PlayerPrefs.SetInt(Property.SaveVersion() + "jem5", 3);
		PlayerPrefs.SetInt(Property.SaveVersion() + "makedFlag", 1);
		host.start();
		host.wait(1);
		host.tap(400, 700);	// during the camera's intro: nothing
		Assert.Equal(DisplayState.MAIN, state());
		// Together with the second before, this covers the 3-second intro that start() waits out.
		host.wait(2);
		menu();
		string screen = host.show();
		// With the menu open the board is paused: time scale 0.
		Assert.Equal(DisplayState.ORE, state());
		Assert.Equal(0f, Time.timeScale);
		Assert.True(onScreen("en_new_acc"));
		// No label is shown before scrolling, as the jewel rows are still off the screen.
		Assert.DoesNotContain("  label ", screen);
		Assert.Contains("MoneyText \"119,388\"", screen);

		scroll(500);	// jewel 0's box at y 84, the stars at y 314
		screen = host.show();
		// Once scrolled, the new-jewel mark goes away.
		Assert.False(onScreen("en_new_acc"));
		Assert.Contains("label \"x 3\"", screen);
		Assert.Contains("label \"57.7\"", screen);
		Assert.Contains("label \"x1\"", screen);
		Assert.True(onScreen("jewel01"));
		Assert.True(onScreen("en_make_another"));
		// Only what the listing shows before the menu background is searched, and exactly five
		// filled stars are expected there.
		string front = screen.Substring(0, screen.IndexOf("  menuback ("));
		Assert.Equal(5, front.Split("star2 (").Length - 1);
		// Tapping the stars at (30,340) opens their explanation.
		host.tap(30, 340);
		host.wait(0.1f);
		Assert.True(onScreen("en_starEx0"));
		// A scroll far past the end is expected to stop at the last row, where jewel 250 shows.
		scroll(6000);
		Assert.True(onScreen("jewel250"));

		// (50,760) is the back button: the menu leaves, its background is gone and the board runs
		// again.
		host.tap(50, 760);
		host.wait(0.6f);
		Assert.Equal(DisplayState.MAIN, state());
		Assert.False(onScreen("menuback"));
		Assert.NotEqual(0f, Time.timeScale);
		menu();
		Assert.Equal(DisplayState.ORE, state());
		// Escape closes the menu the same way.
		host.escape();
		host.wait(0.6f);
		Assert.Equal(DisplayState.MAIN, state());
	}

	[Fact]
	public void aJewelIsMadeWithItsGemsByTheBearAndTheLastEarnsTheBadge() {
		start();
		// One each of gems 1, 2 and 10, the recipe of jewel 0.
		GemState.addGemNum(1, 1);
		GemState.addGemNum(2, 1);
		GemState.addGemNum(10, 1);
		menu();
		scroll(500);
		host.tap(386, 227);	// jewel 0's make button
		host.wait(0.5f);
		Assert.Equal(DisplayState.DAI1, state());
		host.tap(350, 340);	// no; yes is at 100, 340
		host.wait(0.5f);
		Assert.Equal(DisplayState.ORE, state());
		// Saying no leaves the gems untouched.
		Assert.Equal(1, GemState.getGemNum(10));

		host.tap(386, 227);
		host.wait(0.5f);
		// Yes switches at once to the bear scene, takes the gems and counts the jewel.
		host.tap(100, 340);
		Assert.Equal("kuma", Engine.scene);
		Assert.Equal(0, GemState.getGemNum(10));
		Assert.Equal(1, JewelState.num[0]);
		host.wait(2);	// the bear works again, seen from the second view
		Assert.Equal("kuma", Engine.scene);
		// A camera far out on negative x marks the bear's second view.
		Assert.True(Camera.main.transform.position.x < -900);
		host.wait(1.5f);
		Assert.Equal("jewel", Engine.scene);
		// The jewel scene opens with the camera far away and is expected to close in to 12 within
		// 4 seconds.
		Assert.True(distance() > 20);
		host.wait(4);
		Assert.Equal(12f, distance(), 3);

		host.tap(50, 760);
		host.wait(2.2f);
		// Back on the menu, jewel 0's button reads not enough, as its gems were spent; tapping it
		// stays on the menu and makes nothing.
		Assert.True(onScreen("en_buFusoku"));
		Assert.False(onScreen("en_buTsukuru"));
		host.tap(386, 227);
		host.wait(0.5f);
		Assert.Equal(DisplayState.ORE, state());
		Assert.Equal(1, JewelState.num[0]);
		Assert.Empty(Engine.errors);

		fresh();
		// fresh keeps the prefs in memory, so DeleteAll clears them before a save with 25 jewels
		// made twice and gemplus on.
		PlayerPrefs.DeleteAll();
		made(25, 2);
		Property.gemplus = true;
		start();
		host.tap(140, 20);	// gemplus
		menu();
		scroll(6000);
		host.tap(386, 357);	// jewel 25's make button
		host.wait(0.5f);
		host.tap(100, 340);
		// After making jewel 25, 800 of gem 10 are expected to remain from the gemplus stock.
		Assert.Equal(800, GemState.getGemNum(10));
		host.wait(7);
		Assert.Equal("jewel", Engine.scene);
		// Making jewel 25 is expected to show the completion badge in the jewel scene.
		Assert.True(onScreen("en_comp"));
	}

	[Fact]
	public void aMadeJewelIsTurnedZoomedSharedAndLeftForTheMenu() {
		made(1, 1);
		start();
		menu();
		scroll(500);
		host.tap(386, 159);	// jewel 0's view button
		host.wait(0.5f);
		Assert.Equal(DisplayState.DAI2, state());
		host.tap(100, 340);
		Assert.Equal("jewel", Engine.scene);
		host.wait(1.2f);
		Quaternion before = Camera.main.transform.rotation;
		// A horizontal drag turns the camera around the jewel.
		host.drag(240, 400, 100, 0);
		host.wait(0.3f);
		Assert.NotEqual(before, Camera.main.transform.rotation);
		// A very large pinch is expected to stop the zoom at distance 8.
		host.pinch(1000);
		host.wait(0.1f);
		Assert.Equal(8f, distance(), 3);
		host.tap(40, 150);	// the Facebook icon
		// The share is checked through the console output, which names the jewel's index.
		Assert.Contains("Facebook: share jewel 0", output.ToString());

		// Back leaves the jewel scene for the board with the menu still open.
		host.tap(50, 760);
		Assert.Equal("coinotoshi", Engine.scene);
		Assert.Equal(DisplayState.ORE, state());
		host.wait(0.5f);
		host.tap(386, 159);	// within GUIMenu's first 2 seconds: nothing
		Assert.Equal(DisplayState.ORE, state());
		// After the 2 seconds the view button works again; escape then leaves the jewel scene as
		// the back button does.
		host.wait(2);
		host.tap(386, 159);
		host.wait(0.5f);
		host.tap(100, 340);
		Assert.Equal("jewel", Engine.scene);
		host.escape();
		Assert.Equal("coinotoshi", Engine.scene);
		host.wait(0.5f);
		Assert.Equal(DisplayState.ORE, state());
		// Jewel 0 is still made, so its view button shows.
		Assert.True(onScreen("en_buNagameru"));
	}

	[Fact]
	public void helpSlidesInScrollsAndSlidesOut() {
		start();
		// (40,650) opens help.
		host.tap(40, 650);
		host.wait(0.1f);
		Assert.Equal(DisplayState.HELP, state());
		// The help image starts left of the screen and slides in.
		Assert.True(GameObject.Find("en_help1").guiTexture.pixelInset.x < 0);
		host.wait(0.4f);
		Assert.Equal(new Rect(0, -367, 480, 1086), GameObject.Find("en_help1").guiTexture.pixelInset);
		scroll(300);
		// Scrolling 300 moves the inset from y -367 to -67.
		Assert.Equal(-67, GameObject.Find("en_help1").guiTexture.pixelInset.y);
		// (400,760) closes help and removes its image.
		host.tap(400, 760);
		host.wait(0.5f);
		Assert.Equal(DisplayState.MAIN, state());
		Assert.Null(GameObject.Find("en_help1"));
	}

	[Fact]
	public void theShopHidesTheBannerAndOnlyAPaidPackAddsCoins() {
		start();
		// Opening the shop hides the banner ad, and the first pack starts below its resting height
		// and slides in.
		host.tap(40, 580);
		host.wait(0.1f);
		Assert.Equal(DisplayState.SHOP, state());
		Assert.False(Native.adsShown);
		Assert.True(GameObject.Find("en_coin100").guiTexture.pixelInset.y < 449);
		host.wait(0.4f);
		host.tap(120, 580);	// 100, 300, 500, 1000 coins, no ads
		host.tap(360, 580);
		host.tap(120, 300);
		host.tap(360, 300);
		host.tap(240, 80);
		host.wait(0.5f);
		foreach (string product in new[] { "coin100", "coin300", "coin500", "coin1000", "noads" }) {
			// Unpaid, every product only logs not paid and the coins stay at 50.
			Assert.Contains("Store: " + product + " not paid", output.ToString());
		}
		Assert.Equal(50, CoinState.get());

		// paid is a private static field of Native, set through reflection for one tap and cleared
		// in finally so a failing tap cannot leave later tests paid.
		FieldInfo paid = typeof(Native).GetField("paid", BindingFlags.NonPublic | BindingFlags.Static);
		paid.SetValue(null, true);
		try {
			host.tap(120, 580);
		} finally {
			paid.SetValue(null, false);
		}
		host.wait(1);
		int coins = CoinState.get();
		// The 100 coins arrive over time: after a second some but not all have come (52 to 149),
		// and more half a second later.
		Assert.InRange(coins, 52, 149);
		host.wait(0.5f);
		Assert.True(CoinState.get() > coins);
		// The banner stays hidden while the shop is open and returns when escape closes it.
		Assert.False(Native.adsShown);

		host.escape();
		host.wait(0.5f);
		Assert.Equal(DisplayState.MAIN, state());
		Assert.True(Native.adsShown);
	}

	[Fact]
	public void japaneseOffersMoreGamesAndKoreanChecksAgeAndQuitsOnBack() {
		// Japanese: the more-games button shows and opens a URL, and escape does not quit.
		Property.language = SystemLanguage.Japanese;
		start();
		Assert.True(onScreen("MoreGames_btn"));
		host.tap(40, 520);
		Assert.Contains("OpenURL", output.ToString());
		host.escape();
		Assert.False(Engine.quit);
		Assert.Empty(Engine.errors);

		fresh();
		// Korean: the market messages appear only once the board starts, the more-games button is
		// hidden and escape quits.
		Property.language = SystemLanguage.Korean;
		Assert.DoesNotContain("Market:", output.ToString());
		start();
		Assert.Contains("Market: splash finished", output.ToString());
		Assert.Contains("Market: age check", output.ToString());
		Assert.False(onScreen("MoreGames_btn"));
		host.escape();
		Assert.True(Engine.quit);
	}
}
