/*
 * Runs two test modes selected by Property flags. autoTest simulates 40 runs of 10000 gem draws
 * and prints, for each jewel, the average of the draw index/3 at which it first became makeable.
 * auto plays the main screen by itself: it drops coins, spawns gems, can make jewels and reset,
 * and shows its counters in guiText.
 */
using UnityEngine;

public class Auto : MonoBehaviour {
	
	public Transform coinPrefabSound;
	
	public Transform gem00;
	public Transform gem01;
	public Transform gem02;
	public Transform gem03;
	public Transform gem04;
	public Transform gem05;
	public Transform gem06;
	public Transform gem07;
	public Transform gem08;
	public Transform gem09;
	public Transform gem10;
	public Transform gem11;

	private int gemCounter=0;
	/// <summary>
	/// These counts are static, so the scene reload in the reset branch does not clear them.
	/// </summary>
	static private int thCount=0;
	static private int inCount=0;
	private Transform[] gems;

	static int resetCount=0;
	
	void Start () {
		gems=new Transform[]{gem00, gem01, gem02, gem03, gem04, gem05, gem06, gem07, gem08, gem09, gem10, gem11};
	}
	void Update () {
		if(Property.autoTest){
			int[] jems=new int[26];
			int loop=40;
			for (var j=0;j<loop; j++) {
				GemState.reset();
				JewelState.reset();
				for(int i=0; i<10000; i++){
					GemState.addGemNum(GemState.getDiceGemIndex(),1);//宝石を1個追加
					
					//アクションを起こさずにジュエルつくるか調べる。
					for(var jemIndex=0;jemIndex<26;jemIndex++){//各ジュエルについて実験
						if(JewelState.num[jemIndex]>=1){
							continue;//既にゲットしてたら調べない
						}
						if(JewelState.isMake(jemIndex)){
							JewelState.make(jemIndex);//既存のジュエルを削る
							//現在は1/3の確率で確認できたので調整
							jems[jemIndex]+=i/3;//ジュエルを作るまで落下させた回数を記録
						}
					}
				}
			}
			for (var i=0; i<26; i++) {//結果を表示
				print("jewel make "+i+" m="+(jems[i]/loop));
			}
			Property.autoTest=false;
		}

		if(Property.auto && DisplayState.getState()==DisplayState.MAIN){
			if(Property.autoReset && CoinState.get()==0){//コイン投入済み&リセット条件達成
				inCount+=LvState.getNowPoint();
				resetCount++;

				CoinState.reset();
				GemState.reset();
				JewelState.reset();
				LvState.reset();
				DisplayState.setAnime(false);
				Application.LoadLevel("coinotoshi");
				return;
			}

			if(CoinState.get()==0){//発光中に破壊されたコインはカウント処理されない不具合対策
				inCount+=LvState.getNowPoint();
				resetCount++;
				CoinState.reset();
				return;
			}

			// Skips the frame while 4 or more coins are held, unless exactly 4 drops are allowed.
			if(CoinState.get()>=4 && CoinState.getAllowCoinNum()!=4){//コインは4枚以上か4枚もって4発射中のときはリターン
				return;
			}

			// A point drops a coin only when subAllowCoin succeeds. Because gemCounter starts at
			// 0, the 1st, 21st and 41st drops, and so on, each also spawn a gem.
			for(int i = 0; i <4; i++) {//コイン投入済み&レリーズ値満たした
				if(CoinState.subAllowCoin()){
					thCount++;

					//スロットのリール毎にコインを落とす
					Instantiate(coinPrefabSound, GameObject.Find("CoinPoint"+i).transform.position, transform.rotation);//コインを生成

					CoinState.sub();

					if(gemCounter%20==0){//20落下に1回宝石を獲得
						Transform obj=gems[GemState.getDiceGemIndex()];//宝石名決定
						Instantiate(obj, GameObject.Find("GemPoint").transform.position, obj.transform.rotation);//宝石出現
					}
					gemCounter++;
				}
			}

			//現在ゲット中でないジュエルが作れるならジュエルをゲットする動作を取る
			if(Property.autoJewel){
				// Makes at most one jewel per frame, and returns before the counter text is
				// updated.
				for(int i=0;i<26;i++){//各ジュエルにつき確認
					if(JewelState.num[i]>=1){//ゲット中であるならなにもしない
						continue;
					}
					if(JewelState.isMake(i)){//その他のジュエル群で作成できるならば配置する
						JewelState.make(i);

						print("jewel make "+i);
						return;//1つジュエルを作ったら終了
					}
				}
			}

			guiText.pixelOffset=new Vector2(100,30);
			guiText.text="re="+resetCount+" th="+thCount+" in="+inCount;

		}else{
			guiText.pixelOffset=new Vector2(-10000,-10000);
		}
	}
}
