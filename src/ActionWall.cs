/*
 * Raises both box walls once, choosing the animation pair by level (percent/10). Level 10 plays
 * the -3 pair, levels 5 to 9 the -2 pair, and any other level the base pair. CompleteOthers queues
 * each one behind the animations already running on that wall, and the object removes itself after
 * one frame.
 */
using UnityEngine;

public class ActionWall : MonoBehaviour {
	
	void Start () {
		int lv=(int)(JewelState.percent*0.1f);
		if(lv==10){//ｼｯﾄｽﾋﾟﾝ演出&壁出現場所違う
			GameObject.Find("BoxWall1").animation.PlayQueued("Wall1-3",QueueMode.CompleteOthers);
			GameObject.Find("BoxWall2").animation.PlayQueued("Wall2-3",QueueMode.CompleteOthers);
		}else if(lv>=5){//ｼｯﾄ演出
			GameObject.Find("BoxWall1").animation.PlayQueued("Wall1-2",QueueMode.CompleteOthers);
			GameObject.Find("BoxWall2").animation.PlayQueued("Wall2-2",QueueMode.CompleteOthers);
		}else{//正面から出てくる壁
			GameObject.Find("BoxWall1").animation.PlayQueued("Wall1",QueueMode.CompleteOthers);
			GameObject.Find("BoxWall2").animation.PlayQueued("Wall2",QueueMode.CompleteOthers);
		}
	}
	
	void Update () {
		Destroy(this.gameObject);
	}
}
