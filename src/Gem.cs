using UnityEngine;

public class Gem : MonoBehaviour {

	public GameObject sound;			// Sound
	private bool isPlaySound = true;	// Flag whether to play sound

	/// Proccess on collision
	private void OnCollisionEnter(Collision collision) {
		if(isPlaySound){	// First only?
			Instantiate(sound, transform.position, Quaternion.identity);	// Play sound
			isPlaySound = false;				// One shot
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
