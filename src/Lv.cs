/*
 * Shows the level as "Lv" plus a three-digit, zero-padded value, hidden while the "Camera"
 * animation plays.
 */
using UnityEngine;

public class Lv : MonoBehaviour {

	// Use this for initialization
	void Start () {
		guiText.material.color = new Color(1, 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		if(Camera.main.animation.IsPlaying("Camera")){
			guiText.text = string.Empty;
			return;
		}

		guiText.pixelOffset = new Vector2((Screen.width / 2 - 108), Screen.height - 7);
		int showLV = LvState.getLv();
		// Keeps only the last three digits: 1234 becomes 234 ("Lv234"), and 5 becomes "Lv005".
		while(showLV >= 1000){
			showLV = showLV - 1000;
		}
		string lvStr;
		if (showLV < 10) {
			lvStr = "Lv00";
		} else if (showLV < 100) {
			lvStr = "Lv0";
		} else {
			lvStr = "Lv";
		}
		guiText.text = lvStr + showLV;
	}
}
