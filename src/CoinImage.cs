/*
 * Shows a background plate and a row of coin icons, one icon per allowed coin. Awake sizes the
 * icon array from CoinState.allowMaxNum and Start creates the icons off-screen. Each Update hides
 * every icon, then places the first getAllowCoinNum of them.
 */
using UnityEngine;

public class CoinImage : MonoBehaviour {
	private GUITexture gt;

	private GameObject[] coin;
	private int size;
	private GameObject back;
	
	void Awake () {//初期値確定
		coin=new GameObject[CoinState.allowMaxNum];
		back=Util.getImage(-15,"lv_bg");
		back.gameObject.guiTexture.pixelInset=new Rect(Screen.width/2-144,Screen.height-100,289,140);
	}
	void Start () {
		size=27;
		for(int i=0;i<coin.Length;i++){
			coin[i]=Util.getImage(0,"coin");
			coin[i].gameObject.guiTexture.pixelInset=new Rect(-1000,-1000,size,size);
		}
	}
	void Update () {
		//カメラがアニメ中は画像移動しておく
		if(Camera.main.animation.IsPlaying("Camera")){
			back.gameObject.guiTexture.pixelInset=new Rect(-1000,1000,289,140);
			return;
		}
		back.gameObject.guiTexture.pixelInset=new Rect(Screen.width/2-144,Screen.height-110,289,140);
		for(int i=0;i<CoinState.allowMaxNum;i++){
			if(coin[i]!=null){
				coin[i].gameObject.guiTexture.pixelInset=new Rect(-1000,-1000,size,size);
			}
		}
		for(int i=0;i<CoinState.allowMaxNum;i++){
			if(i<CoinState.getAllowCoinNum()){
				// Icons sit 34 px apart, starting 32*(allowMaxNum/2) px left of center with
				// integer division, so an allowMaxNum of 4 starts 64 px left.
				coin[i].gameObject.guiTexture.pixelInset=new Rect(Screen.width/2-32*(CoinState.allowMaxNum/2)+34*i,Screen.height-66,size,size);
			}
		}
		CoinState.getAllowCoinNum();
	}
}
