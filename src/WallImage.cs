/*
 * Slides a 256-pixel square GUI texture in from the right edge to screen center over 500 ms and
 * holds it for 300 ms. It then slides it off the left edge over 300 ms, spawns actionWall and
 * removes itself.
 */
using UnityEngine;
using System; 

public class WallImage : MonoBehaviour {

	public Transform actionWall;
	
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
		float left=Screen.width/2-(int)(rect.width/2);
		
		TimeSpan subDateTime =DateTime.Now-dateTime;
		if(subDateTime.TotalMilliseconds<inTime){//移動入
			guiTexture.pixelInset=new Rect((float)(Screen.width-(Screen.width-left)*subDateTime.TotalMilliseconds/inTime),Screen.height/2-rect.height/2,rect.width,rect.height);
		}else if(subDateTime.TotalMilliseconds<inTime+stopTime){//ストップ
		}else if(subDateTime.TotalMilliseconds<inTime+stopTime+outTime){//移動出
			double dispTime=subDateTime.TotalMilliseconds-inTime-stopTime;
			float toWidth=rect.width+left;
			// The texture ends at left-(256+left) = -256, fully off the left side.
			guiTexture.pixelInset=new Rect((float)(left-toWidth*dispTime/outTime),Screen.height/2-rect.height/2,rect.width,rect.height);
		}else{
			Instantiate(actionWall);
			Destroy(this.gameObject);
		}
	}
}
