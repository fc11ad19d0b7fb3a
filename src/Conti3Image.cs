/*
 * Plays a sound and grows the texture from zero to its starting pixelInset size around screen
 * center over time ms, reaching half size at 500 of 1000 ms. It then removes itself and spawns
 * actionCoinCh.
 */
using UnityEngine;
using System; 

public class Conti3Image : MonoBehaviour {
	
	private Rect rect;
	private DateTime dateTime;
	
	public Transform actionCoinCh;
	
	public GameObject sound;
	
	public int time=1000;
	
	void Start () {
		rect=guiTexture.pixelInset;
		
		dateTime=DateTime.Now;
		
		Instantiate(sound);
	}
	void Update () {
		TimeSpan subDateTime =DateTime.Now-dateTime;
		int width=(int)(rect.width*subDateTime.TotalMilliseconds/time);
		int height=(int)(rect.height*subDateTime.TotalMilliseconds/time);
		guiTexture.pixelInset=new Rect(Screen.width/2-width/2,Screen.height/2-height/2,width,height);
		
		if(subDateTime.TotalMilliseconds>time){
			Destroy(this.gameObject);
			Instantiate(actionCoinCh);
		}
	}

}
