// The engine's part for the example: builds the three scenes and their prefabs in code, runs the
// frame loop at 30 frames a second and hands in input. No art, sound or physics: placeholders.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host {
	public const int fps = 30;

	private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// Script field → prefab, where the field's name is not the prefab's; "Type.field" comes first.
	private static Dictionary<string, string> table = new Dictionary<string, string> {
		{ "coinPrefab", "coin" }, { "coinPrefabSound", "coin" }, { "coinSilverPrefab", "coinSilver" },
		{ "coinBigPrefab", "coinBig" }, { "coinGreenPrefab", "coinGreen" }, { "coinBluePrefab", "coinBlue" },
		{ "coinRedPrefab", "coinRed" }, { "sound1", "sound" }, { "sound2", "sound" }, { "sound3", "sound" },
		{ "ExplosionSound", "sound" }, { "helpSound", "sound" }, { "menuSound", "sound" },
		{ "makedSound", "sound" }, { "compSound", "sound" }, { "particl", "particle" },
		{ "actionCoinBig", "BigImage" }, { "actionWall", "WallImage" }, { "actionLong", "LongImage" },
		{ "WallImage.actionWall", "ActionWall" }, { "actionBig", "ActionCoinBig" }, { "action", "ActionLong" },
	};

	private Stopwatch clock = Stopwatch.StartNew();
	private long frames;

	public Host() {
		buildPrefabs();
		Engine.scenes["coinotoshi"] = buildBoard;
		Engine.scenes["kuma"] = buildWorkshop;
		Engine.scenes["jewel"] = buildViewer;
	}

	public void start() {
		Engine.load("coinotoshi");
	}

	private void buildPrefabs() {
		prefab("sound");
		prefab("particle");
		string[] kinds = { "coin", "coinSilver", "coinBig", "coinGreen", "coinBlue", "coinRed" };
		foreach (string kind in kinds) {
			GameObject coin = body(kind, kind);
			coin.AddComponent<Coin>();
			coin.transform.localScale = new Vector3(1.5f, 0.72f, 1.5f);
		}
		prefabs["coinBig"].AddComponent<CoinShake>();
		prefabs["coinBig"].transform.localScale = new Vector3(3f, 0.72f, 3f);
		for (int i = 0; i < 12; i++) {
			string tag = "gem" + i.ToString("00");
			body(tag, tag).AddComponent<Gem>();
			image("gemGetImage" + i).AddComponent<GemGetImage>();
		}
		image("plusOneImage").AddComponent<PlusImage>().pos = 3;
		image("plusTwoImage").AddComponent<PlusImage>().pos = 5;
		image("plusFiveImage").AddComponent<PlusImage>().pos = 7;
		image("conti3Image").AddComponent<Conti3Image>();
		prefabs["conti3Image"].guiTexture.pixelInset = new Rect(0, 0, 256, 256);
		prefab("lvUpImage").AddComponent<LvUpImage>();
		image("BigImage").AddComponent<BigImage>();
		image("WallImage").AddComponent<WallImage>();
		image("LongImage").AddComponent<LongImage>();
		prefab("actionCoin4").AddComponent<ActionCoin4>();
		prefab("actionCoinCh").AddComponent<ActionCoinCh>();
		prefab("ActionCoinBig").AddComponent<ActionCoinBig>();
		prefab("ActionWall").AddComponent<ActionWall>();
		prefab("ActionLong").AddComponent<ActionLong>();
		for (int i = 0; i < 26; i++) {
			prefab("jewel" + i);
		}
		foreach (GameObject go in prefabs.Values) {
			foreach (MonoBehaviour mb in scripts(go)) wire(mb);
		}
	}

	private GameObject prefab(string name) {
		GameObject go = Engine.prefab(name);
		prefabs[name] = go;
		return go;
	}

	private GameObject body(string name, string tag) {
		GameObject go = prefab(name);
		go.tag = tag;
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		return go;
	}

	private GameObject image(string name) {
		GameObject go = prefab(name);
		go.transform.position = new Vector3(0, 0, 60);
		go.AddComponent<GUITexture>().texture = Resources.Load(name) as Texture;
		return go;
	}

	private static MonoBehaviour[] scripts(GameObject go) {
		return go.GetComponents<MonoBehaviour>();
	}

	// Sets the script's empty prefab fields from the table, as the scene's asset would.
	private void wire(MonoBehaviour mb) {
		foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.FieldType != typeof(Transform) && f.FieldType != typeof(GameObject)) continue;
			if ((Object)f.GetValue(mb) != null) continue;
			string name;
			if (!table.TryGetValue(mb.GetType().Name + "." + f.Name, out name) && !table.TryGetValue(f.Name, out name)) {
				name = f.Name;
			}
			GameObject go;
			if (!prefabs.TryGetValue(name, out go)) continue;
			f.SetValue(mb, f.FieldType == typeof(Transform) ? (object)go.transform : go);
		}
	}

	private GameObject obj(string name, Vector3? position = null) {
		GameObject go = GameObject.Find(name) ?? new GameObject(name);
		if (position.HasValue) go.transform.position = position.Value;
		return go;
	}

	private T add<T>(string name, Vector3? position = null) where T : Component, new() {
		T c = obj(name, position).AddComponent<T>();
		if (c is MonoBehaviour mb) wire(mb);
		return c;
	}

	private T text<T>(string name) where T : MonoBehaviour, new() {
		add<GUIText>(name);
		return add<T>(name);
	}

	private Animation clips(string name, string[] clips, float length, string endEvent = null, bool loop = false) {
		Animation a = add<Animation>(name);
		foreach (string clip in clips) a.addClip(clip, length, loop, endEvent);
		return a;
	}

	private GameObject camera() {
		Camera cam = add<Camera>("Main Camera", new Vector3(0, 14, -10));
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(50, 0, 0);
		return cam.gameObject;
	}

	private void buildBoard() {
		camera();
		clips("Main Camera", new[] { "Camera" }, 2.5f);
		add<Spawner>("Spawner", new Vector3(0, 8, 6));
		Collider area = add<Collider>("SpawnerPoint", new Vector3(0, 5, 4.5f));
		area.tag = "spawnerPoint";
		area.gameObject.layer = 8;
		area.transform.localScale = new Vector3(8, 0.2f, 3);
		for (int i = 0; i < 4; i++) {
			obj("CoinPoint" + i, new Vector3(-3 + 2 * i, 8, 6));
		}
		obj("CoinPointBig", new Vector3(0, 9, 6));
		obj("GemPoint", new Vector3(0, 8, 7));
		clips("BoxWall1", new[] { "Wall1", "Wall1-2", "Wall1-3" }, 10f, "soundPlay");
		add<WallAnimeSound>("BoxWall1");
		clips("BoxWall2", new[] { "Wall2", "Wall2-2", "Wall2-3" }, 10f, "soundPlay");
		add<WallAnimeSound>("BoxWall2");
		clips("Base1", new[] { "Shake" }, 0.5f);
		clips("Pusher", new[] { "Push" }, 2f, "animeFunc", true).Play("Push");
		add<PusherAnime>("Pusher");
		add<RemoverOK>("RemoverOK", new Vector3(0, 0, -6));
		add<Remover>("RemoverLeft", new Vector3(-7, 0, 0));
		add<Remover>("RemoverRight", new Vector3(7, 0, 0));
		add<GUIText>("MoneyText");
		GUIMenu menu = add<GUIMenu>("GUIMenu");
		menu.moneyText = GameObject.Find("MoneyText");
		menu.black30text = menu.white18text = menu.white22text = menu.white30text = menu.yellow22text = new GUISkin();
		Score score = text<Score>("Score");
		score.smallFont = new Font();
		score.smallFontMaterial = new Material();
		text<Lv>("Lv");
		text<Point>("Point");
		add<CoinImage>("CoinImage");
		text<CoinUpCounter>("CoinUpCounter");
		text<FPS>("FPS");
		add<SaveDaemon>("SaveDaemon");
		text<Auto>("Auto");
	}

	private void buildWorkshop() {
		camera();
		clips("Kuma", new[] { "sagyou" }, 1.5f);
		add<KumaAnime>("Kuma");
	}

	private void buildViewer() {
		camera();
		Jewel jewel = add<Jewel>("Jewel");
		jewel.dlight = obj("Directional light");
	}

	// One frame at 30 frames a second of real time: the scripts time themselves by the clock.
	public void frame() {
		frames++;
		long wait = frames * 1000 / fps - clock.ElapsedMilliseconds;
		if (wait > 0) Thread.Sleep((int)wait);
		Engine.frame();
	}

	public void wait(float seconds) {
		for (int i = 0; i < seconds * fps && !Engine.quit; i++) frame();
	}

	public void tap(float x, float y) {
		Input.fire1 = true;
		Input.mousePosition = new Vector3(x, y, 0);
		frame();
	}

	public void drag(float x, float y, float dx, float dy) {
		Input.touches.Add(new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), deltaTime = 1f / fps, phase = TouchPhase.Moved });
		frame();
	}

	// Two fingers about the middle of the screen, moving d pixels apart over a few frames.
	public void pinch(float d) {
		for (int i = 0; i <= 5; i++) {
			float half = Math.Max(1, 100 + d * i / 10);
			Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2 - half, Screen.height / 2), phase = TouchPhase.Moved });
			Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2 + half, Screen.height / 2), phase = TouchPhase.Moved });
			frame();
		}
	}

	public void escape() {
		Input.escape = true;
		frame();
	}

	// The first object whose tag starts with tag, or a new one from that tag's prefab.
	public GameObject find(string tag) {
		foreach (GameObject go in Engine.live()) {
			if (go.tag.StartsWith(tag)) return go;
		}
		foreach (GameObject go in prefabs.Values) {
			if (go.tag.StartsWith(tag)) return (GameObject)Object.Instantiate(go, GameObject.Find("GemPoint").transform.position, Quaternion.identity);
		}
		throw new ArgumentException("no prefab tagged " + tag);
	}

	// It falls into the pocket and is gone from the board.
	public void pocket(string tag) {
		GameObject go = find(tag);
		GameObject.Find("RemoverOK").SendMessage("OnTriggerEnter", go.GetComponent<Collider>());
		Object.Destroy(go);
		frame();
	}

	public void side(string tag) {
		GameObject.Find("RemoverLeft").SendMessage("OnTriggerEnter", find(tag).GetComponent<Collider>());
		frame();
	}

	public void land(string tag) {
		find(tag).SendMessage("OnCollisionEnter", new Collision());
		frame();
	}

	public string show() {
		StringBuilder s = new StringBuilder();
		string[] states = { "MAIN", "ORE", "DAI1", "DAI2", "BLANK", "HELP", "SHOP" };
		s.AppendLine("scene: " + Engine.scene);
		s.AppendLine("state: " + states[DisplayState.getState()] + ", jewel " + DisplayState.getJewel());
		s.AppendLine("texts:");
		List<GUITexture> images = new List<GUITexture>();
		foreach (GameObject go in Engine.live()) {
			GUIText t = go.guiText;
			Vector2 at = t == null ? new Vector2() : t.pixelOffset;
			if (t != null && t.text != string.Empty && at.x < Screen.width && at.y >= 0 && at.y <= Screen.height) s.AppendLine("  " + go.name + " \"" + t.text + "\" at " + t.pixelOffset);
			GUITexture g = go.guiTexture;
			Rect r = g == null ? new Rect() : g.pixelInset;
			if (r.width > 0 && r.height > 0 && r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0) images.Add(g);
		}
		foreach (GUI.Drawn d in GUI.drawn) {
			s.AppendLine("  " + (d.button ? "button" : "label") + " \"" + d.text + "\" at " + d.rect + " from the top");
		}
		images.Sort((a, b) => b.transform.position.z.CompareTo(a.transform.position.z));
		s.AppendLine("images, front first:");
		foreach (GUITexture g in images) s.AppendLine("  " + g.gameObject.name + " " + g.pixelInset);
		Transform cam = Camera.main.transform;
		s.AppendLine("camera: " + cam.position + " rotation " + cam.rotation);
		return s.ToString();
	}

	// Runs one typed command; false once the game should end.
	public bool command(string line) {
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return !Engine.quit;
		float[] n = new float[w.Length];
		for (int i = 1; i < w.Length; i++) float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
		switch (w[0]) {
		case "wait": wait(n[1]); break;
		case "tap": tap(n[1], n[2]); break;
		case "drag": drag(n[1], n[2], n[3], n[4]); break;
		case "pinch": pinch(n[1]); break;
		case "escape": escape(); break;
		case "pocket": pocket(w[1]); break;
		case "side": side(w[1]); break;
		case "land": land(w[1]); break;
		case "show": Console.Write(show()); break;
		case "quit": return false;
		default: Console.WriteLine("commands: wait S, tap X Y, drag X Y DX DY, pinch D, escape, pocket TAG, side TAG, land TAG, show, quit"); break;
		}
		return !Engine.quit;
	}
}
