/*
 * Slides a 256-pixel square GUI texture from the top edge down to screen center over 500 ms and
 * holds it for 300 ms. It then slides it off the bottom over 300 ms, spawns actionBig and removes
 * itself.
 */
using UnityEngine;
using System; 

public class BigImage : MonoBehaviour {
	
	public Transform actionBig;
	
	private DateTime dateTime;
	private int inTime=500;
	private int stopTime=300;
	private int outTime=300;
	
	private Rect rect;
	
	
	void Start () {
		
		dateTime=DateTime.Now;
		rect=new Rect(1000,1000,256,256);
	}
	void Update () {
		float top=Screen.height/2-(int)(rect.height/2);
		
		TimeSpan subDateTime =DateTime.Now-dateTime;
		if(subDateTime.TotalMilliseconds<inTime){//移動入
			guiTexture.pixelInset=new Rect(Screen.width/2-rect.width/2,(float)(Screen.height-(Screen.height-top)*subDateTime.TotalMilliseconds/inTime),rect.width,rect.height);
		}else if(subDateTime.TotalMilliseconds<inTime+stopTime){//ストップ
		}else if(subDateTime.TotalMilliseconds<inTime+stopTime+outTime){//移動出
			double dispTime=subDateTime.TotalMilliseconds-inTime-stopTime;
			float toHeight=rect.height+top;
			// The texture ends at top-(256+top) = -256, its full height below the screen.
			guiTexture.pixelInset=new Rect(Screen.width/2-rect.width/2,(float)(top-toHeight*dispTime/outTime),rect.width,rect.height);
		}else{
			Instantiate(actionBig);
			Destroy(this.gameObject);
		}
	}
}
