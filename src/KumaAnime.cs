/*
 * Plays the "sagyou" animation of the object named "Kuma" three times, moving "Main Camera" to a
 * fixed pose before each play. state counts finished plays. When the second play ends, the code
 * sets the make flag and starts loading the "jewel" scene asynchronously, and the Jewel scene
 * reads that flag to zoom in. At state 3 no case matches, so Update does nothing.
 */
using UnityEngine;

public class KumaAnime : MonoBehaviour {

	int state = 0;

	// Use this for initialization
	void Start () {
		Util.trackPageView("/Create/" + DisplayState.getJewel());
		GameObject.Find("Kuma").animation.Play("sagyou");
		GameObject.Find("Main Camera").transform.position = new Vector3(-885.2831f, 2069.436f, 6485.25f);
		GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(15.31946f, 194.5114f, 355.921f);
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case 0:
			if(!GameObject.Find("Kuma").animation.IsPlaying("sagyou")){
				state++;
				GameObject.Find("Main Camera").transform.position = new Vector3(-919.4854f, 2069.436f, 6485.25f);
				GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(15.31946f, 177.4104f, 355.921f);
				GameObject.Find("Kuma").animation.Play("sagyou");
			}
			break;
		case 1:
			if(!GameObject.Find("Kuma").animation.IsPlaying("sagyou")){
				DisplayState.setMake(true);
				// The third play runs while the scene loads in the background.
				Application.LoadLevelAsync("jewel");
				state++;
				GameObject.Find("Main Camera").transform.position = new Vector3(-955.9677f, 2103.641f, 6485.25f);
				GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(26.68634f, 154.3399f, 350.324f);
				GameObject.Find("Kuma").animation.Play("sagyou");
			}
			break;
		case 2:
			if(!GameObject.Find("Kuma").animation.IsPlaying("sagyou")){
				state++;
			}
			break;
		}
	}
}
