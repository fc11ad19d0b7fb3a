// The board scene starts.
using UnityEngine;
using Xunit;

public class Start : Play {
	[Fact]
	public void theBoardStartsWithItsCoinsHudAndHints() {
		host.start();
		// The camera intro plays from the first frame; after the 3-second wait the board holds 20
		// plain coins, 4 silver or big ones, 50 coins to play and four throws allowed.
		Assert.True(Camera.main.animation.IsPlaying("Camera"));
		host.wait(3);
		Assert.Equal(20, count("coin"));
		Assert.Equal(4, count("coinSilver") + count("coinBig"));
		Assert.Equal(50, CoinState.get());
		string screen = host.show();
		Assert.Contains("Score \"50\"", screen);
		Assert.Contains("Lv \"Lv001\"", screen);
		Assert.Contains("Point \"0/20\"", screen);
		Assert.True(onScreen("en_touch1"));
		Assert.True(onScreen("en_menu"));
		Assert.Equal(4, CoinState.getAllowCoinNum());
		// Install and Start are expected in the console output at launch.
		Assert.Contains("/Install", output.ToString());
		Assert.Contains("/Start", output.ToString());
	}
}
