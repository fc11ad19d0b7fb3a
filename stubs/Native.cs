// Stand-in for the phone's native plugins that Util talks to: the store, the ad banner,
// analytics, the Facebook share and the Korean market's splash and age check. Each call prints.
using System;

public static class Native {
	// The store answers unpaid; only a test may set this.
	private static bool paid = false;

	public static bool adsShown = true;

	public static bool requestPurchase(string product) {
		Console.WriteLine("Store: " + product + (paid ? " paid" : " not paid"));
		return paid;
	}

	public static void showAds(bool show) {
		adsShown = show;
		Console.WriteLine("Ads: banner " + (show ? "shown" : "hidden"));
	}

	public static void trackPageView(string page) {
		Console.WriteLine("Analytics: " + page);
	}

	public static void shareFacebook(int jewel) {
		Console.WriteLine("Facebook: share jewel " + jewel);
	}

	public static void splashFinish() {
		Console.WriteLine("Market: splash finished");
	}

	public static void ageCheck() {
		Console.WriteLine("Market: age check");
	}
}
