/*
 * On this object's first collision, plays a sound and the Base1 Shake animation and kicks every
 * coin and gem lying in the plate's height band. It also allows the big coin throw again and
 * vibrates the device unless auto play is on.
 */
using UnityEngine;

public class CoinShake : MonoBehaviour {
	public GameObject sound;
	private bool isBaseShake=true;

	void Start () {
	}
	void Update () {
	}
	void OnCollisionEnter (Collision collision) {
		if(isBaseShake){
			Instantiate(sound);
			GameObject.Find("Base1").animation.Play("Shake");

			shakeCoin(GameObject.FindGameObjectsWithTag("coin"),1);
			shakeCoin(GameObject.FindGameObjectsWithTag("coinBig"),1);
			shakeCoin(GameObject.FindGameObjectsWithTag("coinSilver"),1);
			shakeCoin(GameObject.FindGameObjectsWithTag("coinGreen"),1);
			shakeCoin(GameObject.FindGameObjectsWithTag("coinRed"),1);
			shakeCoin(GameObject.FindGameObjectsWithTag("coinBlue"),1);
			// Long coins and gems get a third of the push, while big coins get the full push.
			shakeCoin(GameObject.FindGameObjectsWithTag("coinLong"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem00"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem01"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem02"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem03"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem04"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem05"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem06"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem07"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem08"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem09"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem10"),3);
			shakeCoin(GameObject.FindGameObjectsWithTag("gem11"),3);
			
			isBaseShake=false;
			BigCoinState.setThrowOK();
			if(!Property.auto){
				iPhoneUtils.Vibrate();
			}
		}
	}

	//	gos: コイン配列　　	bunbo: default 1, if big coin 3.
	public void shakeCoin(GameObject[] gos,int bunbo){//コイン配列を引数にとる プレート上のコインを綺麗のバラバラにする

		// With bunbo 1 the push is 60000 up and 10000 toward -z, with -190000 torque about x. With
		// bunbo 3 each value is a third, for example 20000 up.
		Vector3 y=new Vector3(0,60000f/bunbo,-10000f/bunbo);
		Vector3 x=new Vector3(-190000f/bunbo,0,0);
		for(int i=0;i<gos.Length;i++){
			// Only objects with 4.9 < y < 5.9 are kicked; all others are left alone.
			if(gos[i].transform.position.y>4.9f){
				if(gos[i].transform.position.y<5.9f){
					gos[i].rigidbody.AddForce(y);
					gos[i].rigidbody.AddTorque(x);
				}
			}

		}

	}
}
