/*
 * Flushes PlayerPrefs to storage every 20 seconds, counted from Start.
 */
using UnityEngine;

public class SaveDaemon : MonoBehaviour {

	private System.DateTime saveDate;
	private long ms = 20000;	// 20 sec

	void Start () {
		saveDate = System.DateTime.Now;
	}

	void Update () {
		if((System.DateTime.Now - saveDate).TotalMilliseconds > ms){
			PlayerPrefs.Save();
			saveDate = System.DateTime.Now;
		}
	}
}
