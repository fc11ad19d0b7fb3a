/*
 * Runs the pusher scene. Start lays out the first coins, initialises the state classes and
 * prepares the touch hint images. Each Update refreshes CoinState's free slots. Only on the MAIN
 * screen, after the camera intro, does it turn a touch or click into a raycast on the throw area.
 * A valid hit spends a coin slot and a coin, spawns a sounding coin, and drops a gem on every 20th
 * throw.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public Transform coinPrefabSound;
	public Transform coinPrefab;
	public Transform coinSilverPrefab;
	public Transform coinBigPrefab;
	public Transform coinGreenPrefab;
	public Transform gem00;
	public Transform gem01;
	public Transform gem02;
	public Transform gem03;
	public Transform gem04;
	public Transform gem05;
	public Transform gem06;
	public Transform gem07;
	public Transform gem08;
	public Transform gem09;
	public Transform gem10;
	public Transform gem11;
	
	/// <summary>
	/// Time of the last accepted touch, used to space touch throws at least 140 ms apart.
	/// </summary>
	private System.DateTime touchTime;
	/// <summary>
	/// Last throw hit point, so taps too close to it are ignored while input continues.
	/// </summary>
	private Vector3 oldThrow;
	
	private int gemCounter;
	private Transform[] gems;

	private GameObject touch1;
	private GameObject touch2;
	private Rect touchRect1;
	private Rect touchRect2;

	void Awake(){
		// Plays the camera intro only once per session, because the flag is static.
		if(!DisplayState.getAnime()){
			Camera.main.animation.Play("Camera");
			DisplayState.setAnime(true);
		}

	}

	// Use this for initialization
	void Start () {
		// Lays out a 5 by 4 grid of regular coins 2.1 units apart, with x from -4.1 to 4.3 and z
		// from 3 to -3.3.
		Vector3 pos = new Vector3 (-4.1f, 5, 3);
		Vector3 addPos1 = new Vector3(2.1f, 0, 0);
		Vector3 addPos2 = new Vector3(0, 0, -2.1f);
		
		for(int i=0; i<5; i++){
			for(int j=0; j<4; j++){
				Instantiate(coinPrefab, pos + addPos1 * i + addPos2 * j, transform.rotation);
			}
		}
		
		pos = new Vector3 (-1.6f, 6f, 1.1f);
		addPos1 = new Vector3(3, 0, 0);
		addPos2 = new Vector3(0, 0, -3f);
		int[] probability = {4, 40};
		Transform[] coins = {coinBigPrefab, coinSilverPrefab};
		for(int i=0; i<2; i++){
			for(int j=0; j<2; j++){
				// Each of the four spots gets a big or silver coin, picked by Util.dice from the
				// two-entry table.
				Instantiate(coins[Util.dice(probability)], pos + addPos1 * i + addPos2 * j, transform.rotation);
			}
		}
		
		// GemState.getDiceGemIndex indexes this array, so the order of entries matters.
		gems = new Transform[12] {gem00, gem01, gem02, gem03, gem04, gem05, gem06, gem07, gem08, gem09, gem10, gem11};
		
		touchTime = System.DateTime.Now;

		if(Property.auto){
			Screen.sleepTimeout = 0;
		}

		CoinState.init();
		GemState.init();
		JewelState.init();


		if(!DisplayState.getTouch()){
			touch1 = Util.getImage(1.0f, Util.language()+"touch1");
			touch2 = Util.getImage(1.0f, Util.language()+"touch2");
		
			// Keeps the image at 390:185 proportions while it is 75% of the screen width. Example:
			// width 640 gives 480/390*185 = 227.
			int w = (int)(Screen.width*0.75/390d*185);
			// Parked far off screen until Update moves both images into their rects.
			touch1.gameObject.guiTexture.pixelInset = new Rect(1000, 10000, Screen.width*0.75f, w);
			touchRect1 = new Rect(Screen.width*0.125f,Screen.height*0.53f, Screen.width*0.75f, w);

			w = (int)(Screen.width/480f*185);
			touch2.gameObject.guiTexture.pixelInset = new Rect(1000, 10000, Screen.width, w);
			touchRect2 = new Rect(0,Screen.height*0.08f, Screen.width, w);
		}

		// The Install page view is tracked only on the first run, because the flag is saved
		// straight away.
		int install = PlayerPrefs.GetInt( Property.SaveVersion() + "install", 0);
		if (install == 0){
			Util.trackPageView("/Install");
			PlayerPrefs.SetInt(Property.SaveVersion() + "install", 1);
			PlayerPrefs.Save();
		}
		Util.trackPageView("/Start");
	}
	
	// Update is called once per frame
	void Update () {

		// Runs before the early returns, so refills and slot cooldowns continue on other screens.
		CoinState.setAllowCoinNum();
		
		if(DisplayState.getState() != DisplayState.MAIN) return;
		if(Camera.main.animation.IsPlaying("Camera")) return;

		if(!DisplayState.getTouch() && !Property.auto){
			touch1.gameObject.guiTexture.pixelInset = touchRect1;
			touch2.gameObject.guiTexture.pixelInset = touchRect2;
		}
		
		Vector2 touchPosition;
		
		if (Input.touchCount > 0) {
			var span = (System.DateTime.Now - touchTime);
			if(span.TotalMilliseconds > 140){ //touch

				touchPosition = Input.GetTouch(0).position;
				touchTime = System.DateTime.Now;
			}else{
				return;
			}
		}else if (Input.GetButtonDown ("Fire1")) { //click
			touchPosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		}else{
			// With no input, the last throw point moves far away, so the next tap at the same spot
			// is accepted.
			oldThrow = new Vector3(-10, -10, -10);
			return;
		}
		
		
		bool hit = false;
		Ray ray = Camera.main.ScreenPointToRay(touchPosition);
		RaycastHit point = new RaycastHit();
		Vector3 addPos = new Vector3(0, 2, 0);
		// 256 is 1 << 8, so only colliders on layer 8 are hit.
		int layerMask = 256;
		if (Physics.Raycast(ray, out point, 100, layerMask)) {
			if(point.transform.gameObject.tag == "spawnerPoint"){
				hit = true;
				addPos += new Vector3(0, 0, 1.3f);
			}
		}
		
		if(hit){
			// Ignores a hit within 1.6 units of the previous throw during the same continued
			// input.
			if(Vector3.Distance(point.point, oldThrow) < 1.6f){
				return;
			}
			oldThrow = point.point;
			if(CoinState.subAllowCoin()){
				Vector3 throwPoint = point.point+addPos;
				// Clamps the drop point to z 6 or more.
				if(throwPoint.z < 6){
					throwPoint.z = 6;
				}
				Instantiate(coinPrefabSound, throwPoint, transform.rotation);
				CoinState.sub();
				
				// gemCounter starts at 0, so throws 1, 21, 41 and so on each release a gem.
				if(gemCounter % 20 == 0){
					Transform gemPrefab = gems[GemState.getDiceGemIndex()];
					Instantiate(gemPrefab, GameObject.Find("GemPoint").transform.position, gemPrefab.transform.rotation);
				}
				gemCounter++;
				
				// The first successful throw removes the hint images for the rest of the session.
				if(!DisplayState.getTouch()){
					DisplayState.setTouch(true);
					Destroy(touch1);
					Destroy(touch2);
				}
			}
		}
		
	}

}
