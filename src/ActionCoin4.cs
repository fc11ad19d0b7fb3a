/*
 * Spawns one coin at each of CoinPoint0 to CoinPoint3, all shifted by one shared random z offset
 * in [-2, 0], then removes itself on its first Update so each instance spawns once.
 */
using UnityEngine;

public class ActionCoin4 : MonoBehaviour {
	public Transform coinPrefab;   //コインPREFAB
	public Transform coinSilverPrefab;   //コインPREFAB
	public Transform coinBigPrefab;   //コインPREFAB
	public Transform coinGreenPrefab;   //コインPREFAB
	public Transform coinBluePrefab;   //コインPREFAB
	public Transform coinRedPrefab;   //コインPREFAB

	void Start () {
		//コイン生成ギミック
		Vector3 dy=new Vector3(0,0,Random.Range(0,-2.0f));
		int[] weight = { 15, 6, 6, 70,20,6};//0.silver,1.big,2.green,3.gold,4.blue,5.red
		Transform[] coins={coinSilverPrefab,coinBigPrefab,coinGreenPrefab,coinPrefab,coinBluePrefab,coinRedPrefab};

		// Green gets weight 0 for all four spawns while BoxWall1 plays any of its three wall
		// animations.
		if(GameObject.Find("BoxWall1").animation.IsPlaying("Wall1") ||GameObject.Find("BoxWall1").animation.IsPlaying("Wall1-2") ||GameObject.Find("BoxWall1").animation.IsPlaying("Wall1-3")){
			weight[2]=0;
		}
		for(int i = 0; i < 4; i++) {
			// Checked before each spawn, and once zeroed the green weight stays 0 for the
			// remaining spawns.
			if(GameObject.FindGameObjectsWithTag("coinGreen").Length>=2){//緑コインは２枚まで
				weight[2]=0;
			}
			Instantiate(coins[Util.dice(weight)], GameObject.Find("CoinPoint"+i).transform.position+dy, transform.rotation);
		}
	}
	void Update () {
		Destroy(this.gameObject);
	}
}
