/*
 * Gives a new coin one downward push of 20000, and on its first collision only plays one of three
 * sounds weighted 10, 9 and 8.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	
	public GameObject sound1;
	public GameObject sound2;
	public GameObject sound3;
	
	private bool isPlaySound=true;
	
	void Start () {

		rigidbody.AddForce(-Vector3.up * 20000);
	}
		
	void Update () {
	}
	void OnCollisionEnter (Collision collision) {//ぶつかった時に発動
		if(isPlaySound){
			int[] weight = { 10, 9,8 };
			GameObject[] sounds={sound1,sound2,sound3};
			GameObject sound=sounds[Util.dice(weight)];
			
			Instantiate(sound,transform.position,Quaternion.identity);
			
			isPlaySound=false;
		}
	}
}
