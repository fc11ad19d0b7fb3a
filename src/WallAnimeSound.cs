/*
 * Spawns its sound prefab each time something calls the public soundPlay method.
 */
using UnityEngine;

public class WallAnimeSound : MonoBehaviour {
	public GameObject sound;
	
	void Start () {
	}
	public void soundPlay () {
		Instantiate(sound);
	}
	void Update () {
	}

}
