// Stand-in for Unity's Input: the host sets the touches, click and keys of one frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase {
		Began, Moved, Stationary, Ended, Canceled
	}

	public enum KeyCode {
		None, Escape
	}

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input {
		public static List<Touch> touches = new List<Touch>();
		public static bool fire1;
		public static bool escape;
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetButtonDown(string buttonName) {
			return buttonName == "Fire1" && fire1;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == KeyCode.Escape && escape;
		}

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		internal static void clear() {
			touches.Clear();
			fire1 = false;
			escape = false;
			axes.Clear();
		}
	}
}
