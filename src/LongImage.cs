/*
 * Holds a 256-pixel square at screen center for 500 ms. Over the next 600 ms its height stretches
 * to the full screen while its width shrinks to zero, and it then spawns action and removes
 * itself.
 */
using UnityEngine;
using System; 

public class LongImage : MonoBehaviour {
	
	public Transform action;
	
	private DateTime dateTime;
	private int stopTime=500;
	private int outTime=600;
	
	private Rect rect;
	
	
	void Start () {
		dateTime=DateTime.Now;
		rect=new Rect(1000,1000,256,256);
	}
	void Update () {
		TimeSpan subDateTime =DateTime.Now-dateTime;
		if(subDateTime.TotalMilliseconds<stopTime){//ストップ
			guiTexture.pixelInset=new Rect(Screen.width/2-rect.width/2,Screen.height/2-rect.height/2,rect.width,rect.height);
		}else if(subDateTime.TotalMilliseconds<outTime+stopTime){//画像サイズ
			double dispTime=subDateTime.TotalMilliseconds-stopTime;
			float height=(float)((Screen.height-rect.height)*dispTime/outTime)+256;
			float width=-(float)(256*dispTime/outTime)+256;
			
			guiTexture.pixelInset=new Rect(Screen.width/2-width/2,Screen.height/2-height/2,width,height);
		}else{
			Instantiate(action);
			Destroy(this.gameObject);
		}
	}
}
