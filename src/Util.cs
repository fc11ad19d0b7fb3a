using UnityEngine;

//共通処理とネイティブプラグインの呼び出し
public static class Util {
	private static string[] products = { "coin100", "coin300", "coin500", "coin1000", "noads" };
	private static int[] productCoins = { 100, 300, 500, 1000 };

	//重みに従ってインデックスを選ぶ
	public static int dice(int[] weight) {
		int sum = 0;
		for (int i = 0; i < weight.Length; i++) {
			sum += weight[i];
		}
		int r = Random.Range(0, sum);
		for (int i = 0; i < weight.Length; i++) {
			if (r < weight[i]) {
				return i;
			}
			r -= weight[i];
		}
		return weight.Length - 1;
	}

	//画像のGameObjectを作る（pixelInsetを設定するまで画面外）
	public static GameObject getImage(float z, string name) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, 0, z);
		GUITexture gt = go.AddComponent<GUITexture>();
		gt.texture = Resources.Load(name) as Texture;
		gt.pixelInset = new Rect(-10000, -10000, 0, 0);
		return go;
	}

	//言語別画像の頭につける
	public static string language() {
		if (Property.language == SystemLanguage.Japanese) return "ja_";
		if (Property.language == SystemLanguage.Korean) return "ko_";
		return "en_";
	}

	//横480ピクセルのレイアウトに対する画面の倍率
	public static float fixRate() {
		return Screen.width / 480f;
	}

	public static void trackPageView(string page) {
		Native.trackPageView(page);
	}

	public static void sendFB(int jewel) {
		Native.shareFacebook(jewel);
	}

	public static void splashFinish() {
		Native.splashFinish();
	}

	public static void agecheck() {
		Native.ageCheck();
	}

	//広告除去を買っていれば出さない
	public static void enableDisableAdsTemporary(bool enable) {
		Native.showAds(enable && PlayerPrefs.GetInt(Property.SaveVersion() + "noAds", 0) == 0);
	}

	public static void applicationQuit() {
		Application.Quit();
	}

	public static void goDeveloperSite() {
		Application.OpenURL("http://www.example.com/");
	}

	//0-3はコイン、4は広告除去
	public static void RequestPurchase(int i) {
		if (!Native.requestPurchase(products[i])) {
			return;
		}
		if (i < productCoins.Length) {
			RemoverOK remover = Object.FindObjectOfType(typeof(RemoverOK)) as RemoverOK;
			if (remover != null) {
				remover.BuyCoins(productCoins[i]);
			}
		} else {
			PlayerPrefs.SetInt(Property.SaveVersion() + "noAds", 1);
			PlayerPrefs.Save();
			enableDisableAdsTemporary(false);
		}
	}
}
