/*
 * Shows CoinState.getCoinUpSec near the top left at x = 63 - 6 per character - offset, so two
 * characters on a wide screen land at 51. The offset is 20 on screens 400 px wide or less, and the
 * text is blanked during the camera animation.
 */
using UnityEngine;
using System; 

public class CoinUpCounter : MonoBehaviour {
	private int offset;
	
	void Awake () {
		if(Screen.width<=400){
			offset=20;
		}
	}
	void Start () {
		guiText.material.color=new Color(0.187f, 0f, 0f);
	}
	void Update () {
		//カメラがアニメ中は画像移動しておく
		if(Camera.main.animation.IsPlaying("Camera")){
			guiText.text=String.Empty;
			return;
		}
		
		string coins=CoinState.getCoinUpSec();
		int length=63-coins.Length*6-offset;
		guiText.pixelOffset=new Vector2(length,Screen.height-81-offset);
		guiText.text=coins;
	}
}
