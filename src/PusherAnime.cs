/*
 * Counts frames between animeFunc calls. Above 30, it passes 90% of the count to
 * CoinState.setAllowSpanms, so 40 becomes 36.
 */
using UnityEngine;

public class PusherAnime : MonoBehaviour {
	private int counter;
	void Start () {
	}
	void animeFunc(){//アニメ終了関数：促進演出のため　animeFunc関数はunityによって呼ばれている。
		if(counter>30){//一定時間以上速くレバーを戻せば促進演出を出す
			CoinState.setAllowSpanms((int)(counter*0.9f));
		}
		counter=0;
	}
	void Update () {
		counter++;
	}
}
