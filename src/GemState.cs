/*
 * Holds the player's count of each of the twelve raw gem kinds, saved in PlayerPrefs under the
 * save-version prefix plus "jem" and the index, and a fixed price for each kind that init sets.
 * JewelState.make spends gems through subGemNum, and JewelState reads counts and prices through
 * getGemNum and getMoney. Because of that, init must run before JewelState.load prices any jewel.
 */
using UnityEngine;

public static class GemState {

	// 宝石の個数
	private static int[] gemNum = new int[12];

	// 宝石の値段
	private static int[] gemMoney = new int[12];

	public static int[] gemWeight = {13, 16, 5, 4, 8, 3, 3, 11, 5, 3, 17, 8 };

	public static void init() {
        for (int i = 0; i < 12; i++) {
			gemNum[i] = PlayerPrefs.GetInt(Property.SaveVersion() + "jem" + i, 0);

			int p = 0;
			switch(i) {
			case 0: p = 500; break;
			case 1: p = 500; break;
			case 2: p = 1000; break;
			case 3: p = 1500; break;
			case 4: p = 1500; break;
			case 5: p = 2500; break;
			case 6: p = 2500; break;
			case 7: p = 5000; break;
			case 8: p = 5000; break;
			case 9: p = 8000; break;
			case 10: p = 10000; break;
			case 11: p = 12000; break;
			}
			gemMoney[i] = p;
		}
	}

	/// <summary>
	/// Checks jewels 0, 1 and 2 in that order and passes the recipe row of the first one never made
	/// to Util.dice; once all three exist, gemWeight is passed instead.
	/// </summary>
	public static int getDiceGemIndex () {

		if (JewelState.num[0] == 0) {
			return Util.dice(convert3to2(JewelState.material,0));
		} else if (JewelState.num[1] == 0) {
			return Util.dice(convert3to2(JewelState.material,1));
		} else if (JewelState.num[2] == 0) {
			return Util.dice(convert3to2(JewelState.material,2));
		} else {
			return Util.dice(gemWeight);
		}
	}

	private static int[] convert3to2(int[,] data, int index) {

		int[] ret = new int[12];
		for (int i  = 0; i < 12; i++) {
			ret[i] = data[index,i];
		}
		return ret;
	}

	public static void reset() {
        for (int i = 0; i < 12; i++) {
			gemNum[i] = 0;
			PlayerPrefs.SetInt(Property.SaveVersion() + "jem" + i, gemNum[i]);
		}
	}

	public static int getGemNum(int i){
		return gemNum[i];
	}

	public static void addGemNum(int i, int n) {
		gemNum[i] += n;
		PlayerPrefs.SetInt(Property.SaveVersion() + "jem" + i, gemNum[i]);

		// Sets tsukureru true when an unmade, unlocked jewel has become affordable; nothing here
		// ever sets it back to false.
		for (int j = 0; j < 26; j++) {
			if (JewelState.num[j] == 0 && JewelState.isMake(j)) {
				JewelState.tsukureru = true;
				break;	
			}
		}
	
	}

	public static void subGemNum(int i, int n) {
		gemNum[i] -= n;
		PlayerPrefs.SetInt(Property.SaveVersion() + "jem" + i, gemNum[i]);
	}

	public static double getMoneyAll() {
		double ret = 0;
        for (int i = 0; i < 12; i++) {
			ret += gemNum[i] * gemMoney[i];
		}
		return ret;
	}

	public static int getMoney(int index) {
		return gemMoney[index];
	}
}
