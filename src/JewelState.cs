/*
 * Tracks the twenty-six jewels: how many of each the player has made (saved under the save-version
 * prefix plus "jewel" and the index), the gem recipe for each, the unlock rules, sale prices and
 * picture-book images. init must run first to load counts and recipes, load then builds images and
 * prices from the recipes and GemState prices, and unload destroys the images. make spends gems
 * through GemState, raises the count and refreshes the saved unlock count. canMake holds the
 * unlock rules that getMakedNum, isMake and getHintIndex build on.
 */
using UnityEngine;

public static class JewelState {
    // 作られているジュエルの個数
    public static int makedNum = 0;
	/// <summary>
	/// Share of the 26 jewels made at least once, from 0 to 100, recomputed by setPercent.
	/// </summary>
	public static float percent = 0f;

	// 作ったジュエルの個数
	public static int[] num = new int[26];

	// 値段
	public static int[] money = new int[26];

	// 必要素材の数(最大5種類)
	public static int[] materialNum = new int[26];
	// 用意のデータ
	// [ジュエル番号][素材番号]［１番目は真珠,2番目はアアアナ,・・・,11番目ル=ガル双晶]
	public static int[,] material = new int[26, 12];

    // 素材イメージ
    public static GameObject[,] materialImage = new GameObject[26, 6];
    public static GameObject[,] jewelImage = new GameObject[26, 2];
    public static GameObject[,] wakuImage = new GameObject[26, 2];

    // 図鑑一覧表示に使用するイメージとテキスト
    public static GameObject[] boxImage = new GameObject[26];
    public static GameObject[] tsukuruImage = new GameObject[26];
    public static GameObject[] fusokuImage = new GameObject[26];
    public static GameObject[] nagameruImage = new GameObject[26];

    /// <summary>
    /// load sets this true so a second load returns early; init and unload set it false so the next
    /// load rebuilds every image.
    /// </summary>
    public static bool isLoad = false;

    public static Vector2[] matePoint = new Vector2[5];

	/// <summary>
	/// Set true by GemState.addGemNum; nothing in this class clears it.
	/// </summary>
	public static bool tsukureru = false;


	/*
	 * カウンタをゼロにして保存する 
	 */ 
	public static void reset(){
        // Zeroes every count in memory and in PlayerPrefs, but only the saved makedNum is zeroed;
        // the static makedNum and percent keep their values until init reloads them.
        for (int i = 0; i < 26; i++) {
			num[i] = 0;
			PlayerPrefs.SetInt(Property.SaveVersion() + "jewel" + i, 0);
		}
		PlayerPrefs.SetInt(Property.SaveVersion() + "makedNum", 0);
		PlayerPrefs.SetInt(Property.SaveVersion() + "makedFlag", 0);
    }

    public static int getMakedNum() {
        // Counts unlocked jewels, not made ones, because canMake ignores gem stock; on a fresh
        // save with Property.canMake false only jewel 0 is unlocked, giving 1.
        int num = 0;
        for (int i = 0; i < 26; i++) {
			if (canMake(i)) {
				num++;
            }
        }

		return num;
    }

    /*
     * ジュエルを作る
     */
    public static bool make(int index) {
        // Refuses unless both gem stock and the unlock rule allow it, so the subtraction below
        // never runs for a jewel the player can't afford.
        if (!isMake(index)) {
            return false;
        }

        for (int i = 0; i < 12; i++) {
            if (material[index, i] != 0) {
				GemState.subGemNum(i,material[index, i]);
            }
        }
        num[index]++;

        PlayerPrefs.SetInt(Property.SaveVersion() + "jewel" + index, num[index]);

		// Recounts unlocks after the count changes; the first jewel 0 made raises the count from 1
		// to 2, because jewel 1 needs num[0] > 0, so makedNum is saved and makedFlag set to 1;
		// percent is not recomputed here.
		int n = getMakedNum();

		if (makedNum != n) {
            makedNum = n;
			PlayerPrefs.SetInt(Property.SaveVersion() + "makedNum", makedNum);
			PlayerPrefs.SetInt(Property.SaveVersion() + "makedFlag", 1);
        }

        return true;
    }

    public static double getMoneyAll() {
        // money is filled only by load, so before load has run every price is 0 and so is this
        // total.
        double ret = 0;
        for (int i = 0; i < 26; i++) {
            ret += num[i] * money[i];
        }
        return ret;
    }

    // index番目のジュエルが作れるか？
    public static bool isMake(int index) {
        // 材料が足りない
        for (int i = 0; i < 12; i++) {
            // A recipe amount of 0 means the gem isn't needed; jewel 0 needs one each of gems 1, 2
            // and 10, so owning no gem 10 returns false even while jewel 0 is unlocked.
            if (material[index, i] != 0 && GemState.getGemNum(i) < material[index, i]) {
                return false;
            }
        }

		return canMake(index);
    }

	// インデックスを初期化する
    public static void init() {
        for (int i = 0; i < 26; i++) {
			num[i] = PlayerPrefs.GetInt(Property.SaveVersion() + "jewel" + i, 0);
        }

        // Recipes are rebuilt on every init and cleared first so no stale amount survives; the row
        // is the jewel, the column the gem index and the value how many of that gem one jewel
        // uses, with at most five gem kinds per recipe.
        for (int i = 0; i < 26; i++) {
            for (int j = 0; j < 12; j++) {
                material[i, j] = 0;
            }
        }

        // 真珠
        material[0, 1] = 1;
        material[0, 2] = 1;
        material[0, 10] = 1;
        // 金剛石
        material[1, 0] = 2;
        material[1, 7] = 2;
        material[1, 9] = 2;
        material[1, 10] = 2;
        // ムーンストーン
        material[2, 1] = 3;
        material[2, 7] = 3;
        material[2, 10] = 3;
        material[2, 11] = 3;
        // エメラルド
        material[3, 1] = 6;
        material[3, 6] = 3;
        material[3, 9] = 4;
        material[3, 10] = 5;
        // ルビー
        material[4, 0] = 10;
        material[4, 8] = 6;
        material[4, 10] = 5;
        // トルコ石
        material[5, 1] = 15;
        material[5, 7] = 10;
        material[5, 10] = 15;
        material[5, 11] = 10;
        // ヒスイ
        material[6, 1] = 20;
        material[6, 3] = 10;
        material[6, 4] = 20;
        material[6, 7] = 10;
        material[6, 10] = 15;
        // 翡翠
        material[7, 1] = 20;
        material[7, 3] = 10;
        material[7, 4] = 20;
        material[7, 10] = 15;
        // サファイア
        material[8, 0] = 30;
        material[8, 8] = 20;
        material[8, 10] = 30;
        // オパール
        material[9, 1] = 40;
        material[9, 2] = 25;
        material[9, 10] = 30;
        material[9, 11] = 30;


        // シトリン
        material[10, 1] = 30;
        material[10, 6] = 20;
        material[10, 7] = 20;
        material[10, 9] = 10;
        material[10, 10] = 20;
        // パライバトルマリン
        material[11, 0] = 40;
        material[11, 2] = 25;
        material[11, 4] = 40;
        material[11, 6] = 30;
        material[11, 9] = 30;
        // ピジョンブラッド
        material[12, 1] = 40;
        material[12, 5] = 10;
        material[12, 8] = 25;
        material[12, 10] = 30;

        // ロイヤルブルーオパール
        material[13, 1] = 40;
        material[13, 2] = 25;
        material[13, 3] = 25;
        material[13, 4] = 55;
        material[13, 10] = 50;
        // カーネルピジョン
        material[14, 0] = 50;
        material[14, 7] = 50;
        material[14, 10] = 50;
        material[14, 11] = 50;

        // トパーズ
        material[15, 0] = 5;
        material[15, 3] = 3;
        material[15, 10] = 3;
        // モルガナイト
        material[16, 1] = 5;
        material[16, 4] = 3;
        material[16, 7] = 5;
        material[16, 10] = 3;
        // キャッツアイ
        material[17, 0] = 5;
        material[17, 7] = 10;
        material[17, 8] = 7;
        material[17, 10] = 7;
        // リビアングラス
        material[18, 0] = 10;
        material[18, 5] = 5;
        material[18, 8] = 5;
        material[18, 10] = 8;


        // トルコ石2
        material[19, 0] = 10;
        material[19, 3] = 10;
        material[19, 10] = 5;
        // ヒスイ２
        material[20, 0] = 10;
        material[20, 7] = 15;
        material[20, 9] = 10;
        material[20, 10] = 10;
        // 翡翠２
        material[21, 1] = 25;
        material[21, 6] = 15;
        material[21, 7] = 30;
        material[21, 9] = 10;
        material[21, 10] = 10;
        // サファイア２
        material[22, 0] = 50;
        material[22, 3] = 35;
        material[22, 10] = 20;


        // オパール２
        material[23, 0] = 30;
        material[23, 5] = 50;
        material[23, 8] = 45;
        material[23, 10] = 35;
        // レインボー
        material[24, 1] = 100;
        material[24, 4] = 80;
        material[24, 7] = 80;
        material[24, 10] = 80;
        // ハリエスーパーレッド
        material[25, 1] = 100;
        material[25, 10] = 200;

        // The outer loop runs once with j = 0, so index equals i and the points are (200,150),
        // (200,121), (200,92), (200,63) and (200,34).
        for (int j = 0; j < 1; j++) {
            for (int i = 0; i < 5; i++) {
                int index = j * 3 + i;

                int x = 200 + j * 118;
                int y = 150 - i * 29;
                matePoint[index] = new Vector2(x, y);
            }
        }

		makedNum = PlayerPrefs.GetInt(Property.SaveVersion() + "makedNum", 0);

		setPercent ();

        // Makes the next load rebuild images and prices; images built earlier are not destroyed
        // here.
        isLoad = false;
    }

    // 画像の削除
    public static void unload() {
        // Destroys everything load built; material icons are destroyed only up to materialNum[i],
        // the count load recorded for that jewel.
        for (int i = 0; i < 26; i++) {
			Object.Destroy(boxImage[i]);
            Object.Destroy(jewelImage[i, 0]);
            Object.Destroy(jewelImage[i, 1]);
            Object.Destroy(wakuImage[i, 0]);
            Object.Destroy(wakuImage[i, 1]);
			Object.Destroy(nagameruImage[i]);
			Object.Destroy(fusokuImage[i]);
			Object.Destroy(tsukuruImage[i]);

            for (int j = 0; j < materialNum[i]; j++) {
                Object.Destroy(materialImage[i, j]);
            }
        }
        isLoad = false;
    }

    // 画像読み込みなど
    public static void load() {

		// Skips all work when images are already built, which also keeps the prices computed then.
		if (isLoad) {
			return;
		}

        for (int i = 0; i < 26; i++) {
			boxImage[i] = Util.getImage(39, "jewelbox");
			// Every image here gets a pixel inset starting at (-1000, 1000) with its own size; the
			// waku frames get no inset in this method.
			boxImage[i].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 480, 214);

			jewelImage[i, 0] = Util.getImage(40, "jewel" + i + "0");
			jewelImage[i, 0].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 128, 128);

			wakuImage[i, 0] = Util.getImage(39.5f, "waku0");

			jewelImage[i, 1] = Util.getImage(40, "jewel" + i + "1");
			jewelImage[i, 1].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 128, 128);

			wakuImage[i, 1] = Util.getImage(39.5f, "waku1");

			nagameruImage[i] = Util.getImage(40, Util.language() + "buNagameru");
			nagameruImage[i].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 132, 50);
				
			fusokuImage[i] = Util.getImage(40, Util.language() + "buFusoku");
			fusokuImage[i].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 132, 50);

            tsukuruImage[i] = Util.getImage(40, Util.language() + "buTsukuru");
			tsukuruImage[i].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 132, 50);

			int mn = 0;	// 作るのに必要な素材の総金額
			int j = 0;	// カウンタ

            // Walks gem kinds in index order and packs the icons of needed gems into the first j
            // slots, so materialImage[i, 0] is the lowest-numbered gem in the recipe.
            for (int k = 0; k < 12; k++) {
                if (material[i, k] != 0) {

					// 必要素材の数
                    materialImage[i, j] = Util.getImage(40, "mate" + k);
					materialImage[i, j].gameObject.guiTexture.pixelInset = new Rect(-1000, 1000, 32, 32);
                    j++;
					mn += GemState.getMoney(k) * material[i, k];
                }
            }
			materialNum[i] = j;
			// Price is the recipe's gem value times (1.1 + 0.1 × index), truncated; jewel 0 is 500
			// + 1000 + 10000 = 11500 × 1.1 = 12650, and jewel 1 is 47000 × 1.2 = 56400; with
			// GemState.init not yet run every price comes out 0.
			money[i] = (int)(mn * (1.1 + 0.1f * i));
        }
        isLoad = true;
    }

	public static bool canMake(int index) {

		// When Property.canMake is true every jewel counts as unlocked and the rules below are
		// bypassed.
		if (Property.canMake) {
			return true;
		}

		// Each rule checks counts of earlier jewels, and a failed rule breaks to return false, as
		// does any index outside 0 to 25; jewel 7 needs one each of jewels 4, 5 and 6, while jewel
		// 15 needs jewel 0 made twice.
		switch (index) {
		case 0: return true;	// 真珠
		case 1: if (JewelState.num[0] > 0) return true; break;	// 90
		case 2: if (JewelState.num[1] > 0) return true; break;	// 180
		case 3: if (JewelState.num[2] > 0) return true; break;	// 270
		case 4: if (JewelState.num[3] > 0) return true; break;	// 360
		case 5: if (JewelState.num[3] > 0) return true; break;
		case 6: if (JewelState.num[3] > 0) return true; break;
		case 7: if (JewelState.num[4] > 0 && JewelState.num[5] > 0 && JewelState.num[6] > 0) return true; break;	//540
		case 8: if (JewelState.num[4] > 0 && JewelState.num[5] > 0 && JewelState.num[6] > 0) return true; break;
		case 9: if (JewelState.num[4] > 0 && JewelState.num[5] > 0 && JewelState.num[6] > 0) return true; break;
		case 10: if (JewelState.num[4] > 0 && JewelState.num[5] > 0 && JewelState.num[6] > 0 && JewelState.num[9] > 0) return true; break; //735
		case 11: if (JewelState.num[4] > 0 && JewelState.num[5] > 0 && JewelState.num[6] > 0 && JewelState.num[10] > 0)return true; break;
		case 12: if (JewelState.num[10] > 0) return true; break;
		case 13: if (JewelState.num[10] > 0) return true; break;
		case 14: if (JewelState.num[12] > 0 && JewelState.num[13] > 0 && JewelState.num[11] > 0)return true; break; //990
		case 15: if (JewelState.num[0] >= 2) return true; break;
		case 16: if (JewelState.num[1] >= 2) return true; break;
		case 17: if (JewelState.num[2] >= 3) return true; break;
		case 18: if (JewelState.num[16] > 0 && JewelState.num[17] > 0 && JewelState.num[3] >= 2) return true; break; //1350
		case 19: if (JewelState.num[18] > 0 && JewelState.num[4] >= 3) return true; break;
		case 20: if (JewelState.num[19] > 0 && JewelState.num[5] >= 3) return true; break;
		case 21: if (JewelState.num[19] > 0 && JewelState.num[6] >= 3 && JewelState.num[14] > 0) return true; break;
		case 22: if (JewelState.num[20] > 0 && JewelState.num[21] > 0 && JewelState.num[19] >= 2 && JewelState.num[8] >= 4)return true; break; //1456
		case 23: if (JewelState.num[22] > 0 && JewelState.num[9] >= 4) return true; break;
		case 24: if (JewelState.num[23] > 0 && JewelState.num[14] >= 5) return true; break;
		// Jewel 25 needs every other jewel, 0 to 24, made at least twice.
		case 25: for(int i = 0; i < 25; i++){ if (JewelState.num[i] < 2)return false;} return true; //1456
		}
		return false;
	}

	// ヒントの赤枠表示 photo_worksのprefabを返す
	public static int getHintIndex () {
		
		int index = -1;
		// An unlocked jewel that has never been made is a goal already in reach, so no hint is
		// given.
		for (int i = 0; i <= 25; i++) {
			if (canMake(i) && num[i] == 0) {
				return -1;
			}
		}

		// 作れないジュエルを探す
		for (int i = 0; i <= 25; i++) {
			// The lowest locked index becomes the target; if nothing is locked, including when
			// Property.canMake is true, -1 follows.
			if (!canMake(i)) {
				index = i;
				break;
			}
		}

		if (index == -1) {
			return -1;
		}

		// Jewels 0 to 14 give no hint, while for 15 to 25 the hint is the earlier jewel whose
		// repeat count falls short; with jewel 15 the lowest locked and num[0] at 1, this returns
		// 0.
		switch (index) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		case 9:
			break;
		case 10:
			break;
		case 11:
			break;
		case 12:
			break;
		case 13:
			break;
		case 14:
			break;
		case 15: if (JewelState.num[0] < 2) return 0;
			break;
		case 16: if (JewelState.num[1] < 2) return 1;
			break;
		case 17: if (JewelState.num[2] < 3) return 2;
			break;
		case 18: if (JewelState.num[3] < 2) return 3;
			break;
		case 19: if (JewelState.num[4] < 3) return 4;
			break;
		case 20: if (JewelState.num[5] < 3) return 5;
			break;
		case 21: if (JewelState.num[6] < 3) return 6;
			break;
		case 22: 
			if (JewelState.num[19] < 2) return 19; 
			if (JewelState.num[8] < 4) return 8; 
			break;
		case 23: if (JewelState.num[9] < 4) return 9;
			break;
		case 24: if (JewelState.num[14] < 5) return 14;
			break;
		// Returns the first jewel that has fewer than two copies, matching the jewel 25 rule.
		case 25: for(int i = 0; i < 25; i++){ if (JewelState.num[i] < 2) return i;}
			break;
		default:
			// ここには来ないはず
			return -1;
		}
		// Also reached when only a "made at least once" condition is unmet, as with jewel 18
		// locked while num[3] is already 2 but jewel 16 is unmade.
		return -1;

	}

	public static string getPercent() {
		return percent.ToString ("0.0");
	}

	public static void setPercent() {

		int num = 0;
		for (int i = 0; i < 26; i++) {
			if(JewelState.num[i] > 0){
				num++;
			}
		}
		// Counts distinct jewels made at least once, not copies, so 13 of 26 gives 50 and one
		// gives about 3.85.
		percent = ((float)num / 26) * 100f;
	}

}
