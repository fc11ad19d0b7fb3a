/*
 * Shows points as "now/next" with a bar whose width is 153 times LvState.getLvPer(). Both are
 * hidden while the main camera's "Camera" animation plays.
 */
using UnityEngine;

public class Point : MonoBehaviour {

	GameObject bar;

	// Use this for initialization
	void Awake () {
		bar = Util.getImage(-5, "lv_bar");
	}
	
	void Start(){
		guiText.material.color = new Color(0.187f, 0, 0);
	}

	// Update is called once per frame
	void Update () {
		if(Camera.main.animation.IsPlaying("Camera")){
			guiText.text = string.Empty;
			bar.gameObject.guiTexture.pixelInset = new Rect(-1000, -1000, 122, 122);
			return;
		}

		bar.gameObject.guiTexture.pixelInset = new Rect((Screen.width / 2) - 43, Screen.height - 32, 153 * LvState.getLvPer(), 24);
		
		// Draw Text
		string str = LvState.getNowPoint() + "/" + LvState.getNextPoint();
		// Adjust offset X
		int X = Screen.width / 2 + 38 - (str.Length * 6);
		// The text moves 6 px left per character, so "12/100" starts at width/2 + 2.
		guiText.pixelOffset = new Vector2(X, Screen.height - 11);
		guiText.text = str;
	}
}
