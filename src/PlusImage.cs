/*
 * Moves a 128 px texture up from just below the screen by half the screen height over displayTime
 * ms, then removes it. x = (width-128)*pos/10, so pos 5 on a 640 px screen gives 256.
 */
using UnityEngine;
using System; 

public class PlusImage : MonoBehaviour {
	private DateTime startTime;
	public int pos;
	private int x;
	public float displayTime=1000;
	
	void Start () {
		startTime=DateTime.Now;
		
		x=(Screen.width-128)*pos/ 10;
	}
	void Update () {
		TimeSpan subDateTime =DateTime.Now-startTime;
		
		double y=subDateTime.TotalMilliseconds*Screen.height*0.5/displayTime;
		
		guiTexture.pixelInset=new Rect(x,(int)(-128+y),128,128);
		
		if(subDateTime.TotalMilliseconds>displayTime){
			Destroy(this.gameObject);
		}
	}
}
