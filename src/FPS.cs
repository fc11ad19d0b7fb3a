/*
 * Measures the frame rate over short windows of frames, optionally shows it as on-screen text,
 * stores it in FPSState and, on the main display outside the "Camera" animation, raises
 * Time.timeScale when frames are slow.
 */
using UnityEngine;
using System;

public class FPS : MonoBehaviour {
	private int counter;
	private DateTime dt;
	private int frameCount = 4;


	private void Start () {
		dt = System.DateTime.Now;
		counter = 0;
		guiText.material.color = Color.blue;
		guiText.pixelOffset = new Vector2 (0, Screen.height);
		guiText.text = string.Empty;
	}

	private void Update () {
		FPSState.countUp ();

		if (counter == frameCount) {
			TimeSpan ts = System.DateTime.Now - dt;
			// For example, 4 frames in 100 ms average 25 ms each, giving 40.
			int nowFps = (int)(1000.0 / (ts.TotalMilliseconds / frameCount));
			if (Property.fps) {
				guiText.text = nowFps + string.Empty;
			} else {
				guiText.text = string.Empty;
			}
			dt = System.DateTime.Now;
			// Restarting at 1 rather than 0 makes each later window span four Update calls.
			counter = 1;
			FPSState.fps = nowFps;

			if (!Camera.main.animation.IsPlaying ("Camera") && DisplayState.getState () == DisplayState.MAIN) {
				if (nowFps > 30) {
					Time.timeScale = 1;
				} else if (nowFps > 15) {
					Time.timeScale = 1.2f;
				} else if (nowFps < 5) {
					Time.timeScale = 2.2f;
				} else {
					// Interpolates between 2.2 at 5 fps and 1.2 at 15 fps; 10 fps gives 1.7.
					Time.timeScale = 1f * (15f - nowFps) / 10f + 1.2f;
				}
			}
		} else {
			counter++;
		}
	}
}
