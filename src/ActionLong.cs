/*
 * Stretches one random plain coin along y to a whole multiple of its height, from 3 to 14, and
 * retags it coinLong so later searches for the coin tag skip it.
 */
using UnityEngine;
using System; 

public class ActionLong : MonoBehaviour {
	
	private GameObject obj;
	private DateTime dateTime;
	private Vector3 scale;
	private int toScale;
	public GameObject sound;
	
	public GameObject particle;
	
	void Start () {
		GameObject[] coins=GameObject.FindGameObjectsWithTag("coin");//コイン取得
		if(coins.Length>0){
			obj=coins[UnityEngine.Random.Range(0,coins.Length)];//大きくするコイン取得
			
			obj.gameObject.tag="coinLong";
			scale=obj.transform.localScale;
			dateTime=DateTime.Now;
			toScale=UnityEngine.Random.Range(3,15);
			
			Instantiate(sound);
			Instantiate(particle,obj.transform.position,obj.transform.rotation);
		}else{//コインがあるかチェック
			Destroy(this.gameObject);
		}
		
	}
	
	void Update () {
		if(obj==null){
			Destroy(this.gameObject);
		}else{
			if(obj.gameObject.tag=="fall"){
				return;
			}
			TimeSpan subDateTime =DateTime.Now-dateTime;
			// y reaches toScale at 1500*(toScale-1)/toScale ms, which is 1000 ms for 3. The exact
			// multiple is then set and this object ends.
			float y=toScale*(float)subDateTime.TotalMilliseconds/1500+1;
			obj.transform.localScale=new Vector3(scale.x,y*scale.y,scale.z);
			if(y>toScale){
				//通常サイズに変更
				obj.transform.localScale=new Vector3(scale.x,toScale*scale.y,scale.z);
				Destroy(this.gameObject);
			}
		}
	}
}
