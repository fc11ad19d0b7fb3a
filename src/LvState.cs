/*
 * Keeps the player's level and experience points, saved under the save-version prefix plus "lv"
 * and "point". init loads them and derives prePoint, the total at which the current level began,
 * and nextPoint, the total needed for the next level. addNowPoint adds one point and levels up
 * once nextPoint is reached.
 */
using UnityEngine;

public static class LvState {
	
	private static int lv;
	
	private static int nowPoint = 0;
	
	private static int prePoint = 0;
	
	private static int nextPoint = 0;
	
	private static bool lvupFlag = false;

    public static void init () {

		lv = PlayerPrefs.GetInt (Property.SaveVersion () + "lv", 1);
		nowPoint = PlayerPrefs.GetInt (Property.SaveVersion () + "point", 0);
		setPreNextPoint ();
		lvupFlag = false;
	}

	/// <summary>
	/// prePoint, nextPoint and lvupFlag keep their old values until init runs again.
	/// </summary>
	public static void reset() {
		lv = 1;
		nowPoint = 0;
		PlayerPrefs.SetInt (Property.SaveVersion () + "point", nowPoint);
		PlayerPrefs.SetInt (Property.SaveVersion () + "lv", lv);
	}
	
    public static float getLvPer() {

		// Progress through the current level as a fraction; level 1 with 5 points gives (5 − 0) /
		// (20 − 0) = 0.25.
		float ret = (float)(nowPoint - prePoint) / (nextPoint - prePoint);

		if (ret < 0) {
			ret = 0f;
		}

		if (ret > 1) {
			ret = 1f;
		}

        return  ret;
	}

    public static int getNowPoint() {
        return nowPoint;
    }

    public static int getPrePoint() {
        return  prePoint;
    }

	public static int getNextPoint() {
		return nextPoint;
	}

    public static int getLv() {
        return lv;
    }

    public static void addNowPoint() {
        nowPoint++;
        if( nowPoint >= nextPoint) {
            lv++;
            setPreNextPoint();
            lvupFlag = true;
        }
		PlayerPrefs.SetInt (Property.SaveVersion () + "point", nowPoint);
		PlayerPrefs.SetInt (Property.SaveVersion () + "lv", lv);
    }

    public static bool getLvupFlag() {
        // Reading the flag clears it, so only the first caller after a level-up sees true.
        if (lvupFlag) {
            lvupFlag = false;
            return true;
        }
		return false;
    }

    private static void setPreNextPoint() {
		prePoint = getPointByLv (lv);
		nextPoint = prePoint + nextLvPoint (lv);
    }

	private static int getPointByLv(int l) {

		int p = 0;

		if (l < 2) {
			return 0;
		}

		for (int i = 1; i < l; i++) {
			p += nextLvPoint(i);
		}

		return p;
	}

	private static int nextLvPoint(int l) {

		// Points needed to leave level l are 20 below level 5, otherwise (l / 10) × a + 30 with
		// integer division; level 5 needs 30, level 25 needs 50 and level 300 needs 630.
		if (l < 5) {
			return 20;
		}

		int a;
		if (l < 300) {
			a = 10;
		} else if (l < 700) {
			a = 20;
		} else if (l < 900) {
			a = 40;
		} else if (l < 980) {
			a = 100;
		} else {
			a = 2000;
		}
		return (l / 10) * a + 30;

	}
}
