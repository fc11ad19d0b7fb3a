using UnityEngine;
using System.Collections;

public class Remover : MonoBehaviour {

	public GameObject particl;	// Particle

	/*
	 * Proccess on collision
	 */
	private void OnTriggerEnter(Collider other){
		string s = other.gameObject.tag;
		if(s == "wall" || s == "base"){
			return;
		}
		other.gameObject.tag = "base";	// Change safe tag
		StartCoroutine(waitDestroy(other.gameObject));
	}

	IEnumerator waitDestroy(GameObject go){
		yield return new WaitForSeconds(2f);	// Waitting to hit remove area number of seconds
		Instantiate(particl, go.transform.position, go.transform.rotation);	// Build particle
		Destroy(go);
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
