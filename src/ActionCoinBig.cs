/*
 * Waits until BigCoinState allows a throw, then spawns one big coin at CoinPointBig, clears the
 * flag and removes itself.
 */
using UnityEngine;

public class ActionCoinBig : MonoBehaviour {
	public Transform coinBigPrefab;   //ビッグコインPREFAB
	
	void Start () {
	}
	void Update () {
		//ビッグコイン生成ギミック
		if(BigCoinState.isThrow()){
			Instantiate(coinBigPrefab, GameObject.Find("CoinPointBig").transform.position, coinBigPrefab.transform.rotation);
			BigCoinState.setThrowNG();
			Destroy (this.gameObject);
		}
	}
}
