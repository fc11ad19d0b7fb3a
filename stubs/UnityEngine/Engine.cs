// Stand-in for Unity's player loop, scene loading, Application, Time and Screen.
// The host registers scene builders and drives one frame at a time; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		public static bool quit;
		public static List<string> errors = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		private static List<MonoBehaviour> pendingAwake;
		private static string pendingLevel;
		private static Stopwatch clock;
		private static double lastFrame;

		// A GameObject outside the scene, for the host's prefabs.
		public static GameObject prefab(string name) {
			return new GameObject(name, false);
		}

		internal static void join(GameObject go) {
			go.inScene = true;
			objects.Add(go);
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour mb) awaken(go, mb);
			}
		}

		internal static void awaken(GameObject go, MonoBehaviour mb) {
			if (!go.inScene) return;
			if (pendingAwake != null) {
				pendingAwake.Add(mb);
			} else {
				mb.call("Awake");
			}
		}

		// The scene's objects that are neither destroyed nor inactive.
		public static IEnumerable<GameObject> live() {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.active) yield return go;
			}
		}

		// Destroys the scene and runs the builder registered under name; its scripts wake once it is built.
		public static void load(string name) {
			clear();
			pendingAwake = new List<MonoBehaviour>();
			scene = name;
			scenes[name]();
			List<MonoBehaviour> awake = pendingAwake;
			pendingAwake = null;
			foreach (MonoBehaviour mb in awake) mb.call("Awake");
		}

		private static void clear() {
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
		}

		internal static void requestLoad(string name) {
			pendingLevel = name;
		}

		// One frame: Start, Update, animations, coroutines, OnGUI, destroys, then a pending level load.
		public static void frame() {
			if (clock == null) clock = Stopwatch.StartNew();
			double now = clock.Elapsed.TotalSeconds;
			Time.deltaTime = (float)(now - lastFrame) * Time.timeScale;
			lastFrame = now;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			List<GameObject> running = new List<GameObject>(live());
			foreach (GameObject go in running) {
				foreach (Component c in go.components.ToArray()) {
					if (!(c is MonoBehaviour mb) || !mb.enabled || go.destroyed) continue;
					if (!mb.started) {
						mb.started = true;
						mb.call("Start");
					}
					mb.call("Update");
				}
			}
			foreach (GameObject go in running) {
				if (go.destroyed) continue;
				Animation a = go.animation;
				if (a != null) a.advance(Time.deltaTime);
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour mb) mb.stepCoroutines();
				}
			}
			GUI.drawn.Clear();
			foreach (GameObject go in live()) {
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour mb && mb.enabled && mb.started) mb.call("OnGUI");
				}
			}
			foreach (Object o in destroyQueue.ToArray()) {
				o.destroyed = true;
				if (o is GameObject go) {
					objects.Remove(go);
				} else if (o is Component c) {
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			Input.clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				load(level);
			}
		}

		// A new run for tests: no scene, no input, the saved prefs read again from the file.
		public static void reset() {
			clear();
			pendingLevel = null;
			scene = null;
			quit = false;
			errors.Clear();
			Time.timeScale = 1f;
			Input.clear();
			PlayerPrefs.forget();
		}
	}

	public enum RuntimePlatform {
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android
	}

	public enum SystemLanguage {
		English, Japanese, Korean
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
				if (lang.StartsWith("ko")) return SystemLanguage.Korean;
				return SystemLanguage.English;
			}
		}

		public static void LoadLevel(string name) {
			Engine.requestLoad(name);
		}

		public static void LoadLevelAsync(string name) {
			Engine.requestLoad(name);
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}

		// No browser here: the address is printed.
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime;
		public static int frameCount;
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 800;
		public static int sleepTimeout;
	}
}
