/*
 * Plays a sound and shows a language-prefixed lvup image that grows to 256 px while its bottom
 * edge falls from the top to 30% of screen height over time ms. After holding for stopTime ms, it
 * removes both objects and fires the one level-up event chosen at Start.
 */
using UnityEngine;
using System; 

public class LvUpImage : MonoBehaviour {
	
	private Rect rect;
	private DateTime dateTime;
	
	private GameObject lvUpImage;
	private GUITexture gt;
	private int bType;
	public Transform actionCoin4;
	public Transform actionCoinCh;
	public Transform actionCoinBig;
	public Transform actionWall;
	
	public GameObject sound;
	
	public int time=2000;//アップするまで
	public int stopTime=1000;//アップするまでのストップ時間
	
	void Start () {
		dateTime=DateTime.Now;
		lvUpImage=Util.getImage(60,Util.language()+"lvup");
		rect=new Rect(0,0,256,256);
		Instantiate(sound);
		// The integer Random.Range excludes 4, so bType is 0 to 3, one value per case below.
		bType=UnityEngine.Random.Range(0,4);
	}
	void Update () {
		TimeSpan subDateTime =DateTime.Now-dateTime;
		if(subDateTime.TotalMilliseconds<time){
			int width=(int)(rect.width*subDateTime.TotalMilliseconds/time);
			int height=(int)(rect.height*subDateTime.TotalMilliseconds/time);
			int top=Screen.height-(int)(Screen.height*0.7f*subDateTime.TotalMilliseconds/time);
			lvUpImage.gameObject.guiTexture.pixelInset=new Rect(Screen.width/2-width/2,top,width,height);
		}
		
		if(subDateTime.TotalMilliseconds>time+stopTime){//アップしたらレベルアップのイベント発生
			Destroy(this.gameObject);
			Destroy(lvUpImage);
			//各レベルアップイベント発生
			switch(bType){
			case 0://LvUp.TYPE_COIN4:
				Instantiate(actionCoin4);
				break;
			case 1://TYPE_COINCH4:
				// Four separate actionCoinCh instances each pick their own coin.
				for(int i=0;i<4;i++){//限界突破
					Instantiate(actionCoinCh);
				}
				break;
			case 2://TYPE_COINBIG:
				Instantiate(actionCoinBig);
				break;
			case 3://TYPE_WALL:
				Instantiate(actionWall);
				break;
			}
		}
	}

}
