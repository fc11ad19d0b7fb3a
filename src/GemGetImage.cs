/*
 * Plays a sound and animates a square texture 60% of screen width. Over 1400 ms it grows from
 * nothing while rising to 25% of screen height, then holds for 1000 ms. Over the last 800 ms it
 * shrinks to nothing while moving up and right, then removes itself.
 */
using UnityEngine;
using System; 

public class GemGetImage : MonoBehaviour {
	
	private DateTime dateTime;
	private int inTime=1400;
	private int stopTime=1000;
	private int outTime=800;
	
	private Rect rect;

	public GameObject sound;
	
	
	void Start () {
		Instantiate(sound);

		dateTime=DateTime.Now;
		int size=(int)(Screen.width*0.6f);
		rect=new Rect(1000,1000,size,size);
	}
	void Update () {
		TimeSpan subDateTime =DateTime.Now-dateTime;
		if(subDateTime.TotalMilliseconds<inTime){//移動入
			int width=(int)(rect.width*subDateTime.TotalMilliseconds/inTime);
			int height=(int)(rect.height*subDateTime.TotalMilliseconds/inTime);
			int y=(int)(Screen.height*0.25f*subDateTime.TotalMilliseconds/inTime);//最終位置は半分を越えないようにする
			guiTexture.pixelInset=new Rect(Screen.width/2-width/2,y,width,height);
		}else if(subDateTime.TotalMilliseconds<inTime+stopTime){//ストップ
		}else if(subDateTime.TotalMilliseconds<inTime+stopTime+outTime){//移動出
			double dispTime=subDateTime.TotalMilliseconds-inTime-stopTime;
			int width=(int)(rect.width*(outTime-dispTime)/outTime);
			int height=(int)(rect.height*(outTime-dispTime)/outTime);
			// The bottom edge goes from 25% to 93% of the height. Because x subtracts half the
			// width, the center goes from 50% to 92% of the width.
			int y=(int)(Screen.height*0.25)+(int)(Screen.height*0.68*dispTime/outTime);//最終位置25%+68%=93%
			int x=Screen.width/2+(int)(Screen.width*0.42*dispTime/outTime)-width/2;//最終位置は92%右寄せ
			guiTexture.pixelInset=new Rect(x,y,width,height);
		}else{
			Destroy(this.gameObject);
		}

	}
}
