/*
 * Replaces one random plain coin with a special coin picked from a weight table, or spawns a gold
 * coin at a random CoinPoint when more than seven silver coins exist. Start builds the table from
 * the level, the green and red coin counts, the wall animations and the held coin count. The new
 * coin starts at half scale, and Update grows it to full size over 500 ms before this object ends.
 */
using UnityEngine;
using System; 

public class ActionCoinCh : MonoBehaviour {
	public Transform coinBigPrefab;   //bigコインPREFAB
	public Transform coinGreenPrefab;   //greenコインPREFAB
	public Transform coinSilverPrefab;   //silverコインPREFAB
	public Transform coinRedPrefab;   //redコインPREFAB
	public Transform coinPrefab;   //goldコインPREFAB
	public Transform coinBluePrefab;   //blueコインPREFAB
	public Transform particle;
	
	private DateTime dateTime;
	private Vector3 scale;
	private Transform coin;
	public GameObject sound;
	
	void Start () {
		// This branch leaves coin null, so the first Update destroys this object.
		if(GameObject.FindGameObjectsWithTag("coinSilver").Length>7){
			Instantiate(coinPrefab, GameObject.Find("CoinPoint" + UnityEngine.Random.Range(0,4)).transform.position, transform.rotation);
			return;
		}

		GameObject[] coins=GameObject.FindGameObjectsWithTag("coin");//コイン取得
		if(coins.Length>0){
			GameObject co=coins[UnityEngine.Random.Range(0,coins.Length)];//大きくするコイン取得

			Vector3 vec=co.transform.position;
			Quaternion quaternion=co.transform.rotation;
			Destroy(co);//元コインを消す
			
			//各コインの割合テーブル
			int[] weight = { 5, 3 ,86 ,10, 20};//0.big,1.green,2.silver,3.red,4.blue  

			//レベル倍率
			switch((int)(JewelState.percent*0.1f)){
			// The level is percent/10 and the cases fall through downward, so level 7 runs cases 7
			// down to 1: blue 20→24→28, red 10→12→14, big 5→7, green 3→4. Level 0 or any value
			// outside 1 to 10 leaves the table unchanged.
			case 10:goto case 9;
			case 9:
				weight[0]=(int)(weight[0]*1.5f);//no support
				goto case 8;
			case 8:
				weight[1]=(int)(weight[1]*1.5f);//緑多め
				goto case 7;
			case 7:
				weight[4]=(int)(weight[4]*1.2f);//青多め
				goto case 6;
			case 6:
				weight[3]=(int)(weight[3]*1.2f);//赤多め
				goto case 5;
			case 5:goto case 4;
			case 4:
				weight[0]=(int)(weight[0]*1.5f);//no support
				goto case 3;
			case 3:
				weight[1]=(int)(weight[1]*1.5f);//緑多め
				goto case 2;
			case 2:
				weight[4]=(int)(weight[4]*1.2f);//青多め
				goto case 1;
			case 1:
				weight[3]=(int)(weight[3]*1.2f);//赤多め
				break;
			}
			
			//緑コイン管理
			switch(GameObject.FindGameObjectsWithTag("coinGreen").Length){
				// Green doubles when none is on the board, keeps its weight with one, and drops to
				// 0 with two or more.
				case 0://緑コインがなければ2倍
					weight[1]=weight[1]*2;
				break;
				case 1:
					weight[1]=weight[1];
				break;
				default://上限チェック//緑コインは上限2枚
					weight[1]=0;
				break;
			}
			
			//壁出現後は出ない
			if(GameObject.Find("BoxWall1").animation.IsPlaying("Wall1") || GameObject.Find("BoxWall1").animation.IsPlaying("Wall1-2") || GameObject.Find("BoxWall1").animation.IsPlaying("Wall1-3")){
				weight[1]=0;
			}
			
			//赤コイン管理
			if(GameObject.FindGameObjectsWithTag("coinRed").Length>=3){//赤コイン上限
				weight[3]=0;
			}
			
			if(CoinState.get()<40){//現在持ち玉が40未満ならビッグコイン、緑コインUP
				weight[0]*=3;
				weight[1]*=2;
			}
			
			//各コインの割合テーブル
			Transform[] coins2={coinBigPrefab,coinGreenPrefab,coinSilverPrefab,coinRedPrefab,coinBluePrefab};//0.big,1.green,2.silver,3.red,4.blue  
			Transform tr=coins2[Util.dice(weight)];
	
			//コイン生成ギミック
			coin=Instantiate(tr,vec,quaternion) as Transform;

			// The coin starts at half its prefab scale and keeps the removed coin's position and
			// rotation.
			scale=coin.localScale;
			coin.localScale=scale*0.5f;
			
			dateTime=DateTime.Now;
			
			Instantiate(sound);
			
			//コイン生成エフェクト
			Instantiate(particle,vec,quaternion);
			
		}else{//コインがあるかチェック
			Destroy(this.gameObject);
		}
	}
	void Update () {
		if(coin==null){
			Destroy(this.gameObject);
		}else{
			// While the coin is tagged fall, growth pauses and this object stays alive.
			if(coin.gameObject.tag=="fall"){
				return;
			}
			TimeSpan subDateTime =DateTime.Now-dateTime;
			// Linear growth: 0.5 at 0 ms, 0.75 at 250 ms and past 1 after 500 ms, at which point
			// the scale snaps back to the prefab's value.
			float toScale=0.5f*(float)subDateTime.TotalMilliseconds/500+0.5f;
			coin.localScale=scale*toScale;

			if(toScale>1){
				//通常サイズに変更
				coin.localScale=scale;
				Destroy(this.gameObject);
			}
		}
	}
}
