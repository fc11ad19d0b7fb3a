using UnityEngine;
using System;

//宝石メニューとヘルプの縦スクロール（メニュー中はtimeScaleが0なので実時間で動かす）
public static class Scroll {
	private static float offset;
	private static float max;
	private static float speed;			//1ミリ秒あたりの移動量
	private static int frame = -1;
	private static DateTime date = DateTime.Now;

	public static void reset(float m) {
		offset = 0;
		max = m;
		speed = 0;
	}

	public static float detect() {
		if (frame == Time.frameCount) {
			return offset;
		}
		frame = Time.frameCount;
		double ms = (DateTime.Now - date).TotalMilliseconds;
		date = DateTime.Now;

		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved) {
			float dy = Input.GetTouch(0).deltaPosition.y;
			offset -= dy;
			if (Input.GetTouch(0).deltaTime > 0) {
				speed = -dy / (Input.GetTouch(0).deltaTime * 1000f);
			}
		} else if (Input.touchCount == 0) {
			offset += speed * (float)ms;	//指を離したあとも慣性で動く
			speed *= 0.9f;
			if (Math.Abs(speed) < 0.01f) {
				speed = 0;
			}
		}

		if (offset > 0) {
			offset = 0;
			speed = 0;
		}
		if (offset < -max) {
			offset = -max;
			speed = 0;
		}
		return offset;
	}

	public static void stop() {
		speed = 0;
	}
}
