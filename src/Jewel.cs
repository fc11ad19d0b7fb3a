/*
 * Shows one jewel prefab at the origin and moves the main camera and a light in orbit around it,
 * based on where the camera is aimed. The jewel shown is the one at index DisplayState.getJewel().
 * A one-finger drag sets spin speeds that fade each frame, and a two-finger pinch changes the
 * orbit distance. After KumaAnime sets the make flag, the scene plays the complete sound and zooms
 * in for 3 seconds. When the zoom ends, or at once without the flag, a Facebook icon slides in and
 * a friend image fades in and is later destroyed. The back area or Escape loads "coinotoshi", and
 * tapping the icon calls Util.sendFB.
 */
using UnityEngine;
using System.Collections;

public class Jewel : MonoBehaviour {

	/// <summary>
	/// Orbit radius; pinching changes it and set() clamps it to 8..20.
	/// </summary>
	private float dis = 12f;	// Distance

	private Rect backRect;
	private GameObject explanation;		// Sentense of jewel explanation
	public GameObject menuSound;		// Sound of "Menu SE"
	public GameObject compSound;		// Sound of "Complete SE"

	public GameObject dlight;

	/*
	 * Revolution
	 */
	private float speedmsX;			// Speed of touch move
	private float speedmsY;
	private System.DateTime date;	// Date get time of touch move 
	private float oldDistance;		// To get distance of two touch
	private Vector3 targetVec;		// Vector to make direction

	private GameObject jewel;	// Showing jewel
	private GameObject loading;	// Loading display

	/*
	 * Jewels prefabs 
	 */
	public GameObject jewel0;
	public GameObject jewel1;
	public GameObject jewel2;
	public GameObject jewel3;
	public GameObject jewel4;
	public GameObject jewel5;
	public GameObject jewel6;
	public GameObject jewel7;
	public GameObject jewel8;
	public GameObject jewel9;
	public GameObject jewel10;
	public GameObject jewel11;
	public GameObject jewel12;
	public GameObject jewel13;
	public GameObject jewel14;
	public GameObject jewel15;
	public GameObject jewel16;
	public GameObject jewel17;
	public GameObject jewel18;
	public GameObject jewel19;
	public GameObject jewel20;
	public GameObject jewel21;
	public GameObject jewel22;
	public GameObject jewel23;
	public GameObject jewel24;
	public GameObject jewel25;

	/*
	 * To Zoom
	 */
	private bool zoom;
	private System.DateTime startDate;		// Start date of zoom

	/*
	 * For Facebook icon
	 */
	public GameObject fbicon;			// Facebook icon
	public Rect fbiconRect;				// Facebook icon rect
	private float fbiconInTime;			// Inputs time
	private bool fbiconPopuped;			// Has it poped?

	private GameObject comp;			// Complete image
	private bool compFlag;

	private System.DateTime fbDate;		// Check date to Facebook icon popup
	private bool fbDelay = false;		// Facebook icon show delay flag

	public GameObject friendIcon;		// Friend icon

	void Start() {
		/*
		 * Zoom
		 */
		if(DisplayState.getMake()){
			Instantiate(compSound);
			DisplayState.setMake(false);
			zoom = true;
			startDate = System.DateTime.Now;
			fbDelay = false;
		}else{
			fbDate = System.DateTime.Now;
			fbDelay = true;
		}

		// Height scales 81 px at 480 wide, so 960 wide gives 162 px; the rect is the top strip of
		// the left third, in the same bottom-left pixel space as touch positions.
		int backHeight = (int)(Screen.width / 480f * 81);
		backRect = new Rect(0, Screen.height - backHeight, Screen.width / 3, backHeight);

		explanation = Util.getImage(0, Util.language() + "jewelEx" + DisplayState.getJewel());
		int explanationHeight = (int)(Screen.width / 400f * 160);
		explanation.gameObject.guiTexture.pixelInset = new Rect(0, Screen.height - explanationHeight, Screen.width, explanationHeight);

		// Index order matters: DisplayState.getJewel() picks the entry, so 0..25 map to
		// jewel0..jewel25 and any other index throws.
		GameObject[] jewelPrefab = {jewel0, 
									jewel1, 
									jewel2, 
									jewel3,
									jewel4,
									jewel5,
									jewel6,
									jewel7,
									jewel8,
									jewel9,
									jewel10,
									jewel11,
									jewel12,
									jewel13,
									jewel14,
									jewel15,
									jewel16,
									jewel17,
									jewel18,
									jewel19,
									jewel20,
									jewel21,
									jewel22,
									jewel23,
									jewel24,
									jewel25};
		jewel = Instantiate(jewelPrefab[DisplayState.getJewel()] , Vector3.zero , jewel0.transform.rotation) as GameObject;
		jewel.transform.rotation = Quaternion.Euler(targetVec.x, 180f, targetVec.z);


		loading = Util.getImage(120, Util.language() + "loading");

		fbicon = Util.getImage(120, "icon_fb72");
		// The hit area sits at the icon's final x of 10, while its texture starts just off the
		// right edge and slides in during Update.
		fbiconRect = new Rect(10f, 115f  * Util.fixRate(), 72f * (Screen.width / 480f), 72f * (Screen.width / 480f));
		fbiconInTime = 1000f;
		fbicon.gameObject.guiTexture.pixelInset = new Rect(Screen.width, 115f * Util.fixRate(), 72f * (Screen.width / 480f), 72f * (Screen.width / 480f));

		targetVec = new Vector3(transform.rotation.x, transform.rotation.y, transform.rotation.z);
		// Places camera and light before the first frame is drawn.
		set ();

		Util.trackPageView("/Jewel/" + DisplayState.getJewel());
	}

	/// <summary>
	/// Update starts this on every frame while the friend image is at full alpha, so the null check
	/// makes every run after the first do nothing.
	/// </summary>
	IEnumerator waitDestroy(){
		yield return new WaitForSeconds(2f);
		if(friendIcon != null){
			GameObject.Destroy(friendIcon.gameObject);
			friendIcon = null;
		}
	}

	void Update () {

		/*
		 * For revolution
		 */
		System.TimeSpan ts = System.DateTime.Now - date;
		targetVec.y -= (float)ts.TotalMilliseconds * speedmsX;
		targetVec.x += (float)ts.TotalMilliseconds * speedmsY;
		date = System.DateTime.Now;

		// Fritction
		speedmsX = speedmsX * 0.97f;
		speedmsY = speedmsY * 0.97f;

		set();

		/*
		 * For FB
		 */
		if(fbDelay){ // Delay wait
			// fbDate is set in Start when there is no zoom, or in set() once the zoom finishes.
			System.TimeSpan d = System.DateTime.Now - fbDate;

			if(d.TotalMilliseconds < fbiconInTime){
				Rect r = fbicon.gameObject.guiTexture.pixelInset;
				// Slides x from Screen.width + 10 down to 10 over fbiconInTime; at 480 wide and
				// 500 ms, x = 480 - 240 + 10 = 250.
				r.x = Screen.width  - (float)(Screen.width * d.TotalMilliseconds / fbiconInTime) + 10f; 
				fbicon.gameObject.guiTexture.pixelInset = r;
			}else if(!fbiconPopuped){
				Rect r = fbicon.gameObject.guiTexture.pixelInset;
				r.x = 10;
				fbicon.gameObject.guiTexture.pixelInset = r;

				friendIcon = Util.getImage(120, Util.language() + "friend");
				friendIcon.gameObject.guiTexture.pixelInset = new Rect(72f * (Screen.width / 480f) + 15f, 115f * Util.fixRate(), 256f * (Screen.width / 480f), 64f * (Screen.width / 480f));
				Color co = friendIcon.gameObject.guiTexture.color;
				co.a = 0;
				friendIcon.gameObject.guiTexture.color = co;

				fbiconPopuped = true;
			}
		}
		// Alpha rises by 0.1 per frame until it reaches 0.8, then destruction is scheduled.
		if(friendIcon != null){
			if(friendIcon.gameObject.guiTexture.color.a < 0.8F){
				Color col = friendIcon.gameObject.guiTexture.color;
				col.a += 0.1f;
				friendIcon.gameObject.guiTexture.color = col;
			}else{
				StartCoroutine(waitDestroy());
			}
		}

		// Gettouch event
		Vector2 touch;
		bool isTouch = false;
		bool esc = false;
		// A touch in any phase gives a position, so the back area reacts at once, while the
		// Facebook icon needs a release or a click.
		if(Input.touchCount > 0){
			touch = Input.GetTouch(0).position;
			if (Input.GetTouch(0).phase ==  TouchPhase.Ended){
				isTouch = true;		// Touch flag
			}
		}else if (Input.GetButtonDown("Fire1")) {
			touch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			isTouch = true;
		}else if (Input.GetKeyDown(KeyCode.Escape)) {
			esc = true;
			// Puts the point far off screen so that only the esc branch acts.
			touch = new Vector2(-10000, -10000);
		}else{
			// Without input the pinch baseline resets and the rest of Update is skipped, including
			// hiding the complete image.
			oldDistance = 0;
			return;
		}

		if(backRect.Contains(touch) || esc){
			DisplayState.setState(DisplayState.ORE);
			loading.gameObject.guiTexture.pixelInset = new Rect(Screen.width / 2 - 64, Screen.height / 2 - 64, 128, 128);
			Instantiate(menuSound);	// Play sound
			Application.LoadLevel("coinotoshi");
		}

		/*
		 * Facebook
		 */
		if(fbiconRect.Contains(touch) && isTouch){
			Instantiate(menuSound);	// Play sound
			Util.trackPageView("/FB/" + DisplayState.getJewel());
			Util.sendFB(DisplayState.getJewel());
		}

		/*
		 * Gettouch move event
		 */
		if(Input.touchCount == 1){
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				if(Input.GetTouch(0).deltaTime > 0){
					speedmsY = Input.GetTouch (0).deltaPosition.y / (Input.GetTouch (0).deltaTime * 1000f) / 4;
					speedmsX = Input.GetTouch (0).deltaPosition.x / (Input.GetTouch (0).deltaTime * 1000f) / 4;
				}
			}else if (Input.GetTouch(0).phase == TouchPhase.Began) {
				speedmsX = 0;
				speedmsY = 0;
			}
		}else if(Input.touchCount == 2){
			speedmsX = 0;
			speedmsY = 0;
			float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			// Zero means there is no baseline yet, so the first two-finger frame only records the
			// distance. Spreading the fingers 100 px lowers dis by 1, bringing the camera closer.
			if(oldDistance != 0){
				if( distance - oldDistance > 0){
					dis -= (distance - oldDistance) * 0.01f; 
				}else{
					dis += (oldDistance - distance) * 0.01f; 
				}
			}
			oldDistance = distance;
		}

		// The complete image moves off screen on the first input frame after it appears.
		if(compFlag){
			comp.gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 255, 255);
			compFlag = false;
		}
	}

	/// <summary>
	/// Clamps dis, works out the zoom offset z, and puts the camera and the light on the orbit.
	/// </summary>
	private void set(){
		float z = 0;

		// Distance limited
		if(dis > 20f){
			dis = 20f;
		}
		if(dis < 8f){
			dis = 8f;
		}

		if(zoom){
			System.TimeSpan t = System.DateTime.Now - startDate;
			// z falls from 100 to 0 over 3000 ms, so at 1500 ms it is 50; the milliseconds are
			// cast to int first.
			z = 100 - 100 * (int)t.TotalMilliseconds / 3000f;
			if(z < 0){
				z = 0;
				zoom = false;
				// Only jewel 25 shows the centered complete image when the zoom ends.
				if(DisplayState.getJewel() == 25){
					comp = Util.getImage(110, Util.language() + "comp");
					comp.gameObject.guiTexture.pixelInset = new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 255, 255);
					compFlag = true;
				}
			}
		}else{
			// Starts the Facebook delay clock once, after the zoom is over.
			if(!fbDelay){
				fbDelay = true;
				fbDate = System.DateTime.Now;
			}
		}
		// Negated Euler angles turn -forward into the camera's offset, so the camera sits dis + z
		// from the origin and faces it; the light takes the same pose.
		Quaternion targetRot = Quaternion.Euler (targetVec * -1);
		Vector3 targetPos = targetRot * - Vector3.forward;
		Camera.main.transform.rotation = targetRot;
		Camera.main.transform.position = new Vector3 (0, 0, 0) + targetPos * (dis + z);
		dlight.transform.rotation = targetRot;
		dlight.transform.position = new Vector3 (0, 0, 0) + targetPos * (dis + z);
	}
}
