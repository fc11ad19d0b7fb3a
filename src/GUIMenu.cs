/*
 * Runs the main-menu layer with Unity's legacy GUITexture and GUIText objects. On the main screen
 * it shows a menu tab, help, shop and, for Japanese, MoreGames buttons. It also drives three
 * overlay screens (jewel menu, help, shop) and two confirmation dialogs on top of the jewel menu.
 * Awake derives every placement Rect from the screen size. Update reads one touch, click or Escape
 * press per frame and, keyed on DisplayState and the slide offsets, opens or closes screens,
 * requests purchases or loads another scene. OnGUI advances the slides from animeStartDate, places
 * every image, and calls the close methods when a slide-out ends; images mostly hide by moving far
 * off-screen.
 */
using UnityEngine;
using System;

//メインメニュー関連のUIを管理するクラス
public class GUIMenu : MonoBehaviour
{
	/// <summary>
	/// Each skin is used only through its "Label" style in drawLabel, so only that style's font and
	/// color matter here.
	/// </summary>
	public GUISkin black30text;		//黒色30ピクセルのテキスト
	public GUISkin white18text;		//白色18ピクセルのテキスト
	public GUISkin white22text;		//白色22ピクセルのテキスト
	public GUISkin white30text;		//白色30ピクセルのテキスト
	public GUISkin yellow22text;	//黄色22ピクセルのテキスト

	/// <summary>
	/// Instantiated once each time help or shop opens or closes; menuSound plays for the jewel menu
	/// and its dialogs.
	/// </summary>
	public GameObject helpSound;		//ヘルプ表示用のSE
	public GameObject menuSound;		//宝石メニュー表示用のSE

	/// <summary>
	/// Set by oreDaiLoad from the saved "makedFlag" preference. While true, drawLabel draws
	/// nothing. Opening a dialog or scrolling more than 100 px clears it, writes 0 back to the
	/// preference and destroys makedWindow.
	/// </summary>
	private bool makedFlag;				//新ジュエルフラグ
	private GameObject makedWindow;		//新ジュエル項目用の四角い枠
	/// <summary>
	/// Scroll position (Scroll.detect() + baseOffset) captured when the notice appears; OnGUI
	/// compares it with the current offsetY.
	/// </summary>
	private int makedSP;				//新ジュエル表示の際のスクロールバーの位置
	public GameObject makedSound;		//新ジュエル出来たときのSE

	private GameObject collection = null;
	private Rect collectionRect = new Rect(0, 0, 0, 0);

	/// <summary>
	/// These stay at 0, 0 and 1 unless Awake sees a screen 400 px wide or narrower. They shape
	/// menuRect and the star1 grid, and in the full-size layout four times screenSizeOffsetY moves
	/// the left-edge buttons.
	/// </summary>
	private int screenSizeOffsetX = 0;
	private int screenSizeOffsetY = 0;
	private float screenSizeZoom = 1f;
	/// <summary>
	/// Horizontal pan of the jewel menu, used only when oreNumRect is wider than the screen, and
	/// clamped to [oreNumRect.x, -oreNumRect.x]. On a 320-px screen oreNumRect.x = (320-474)/2 =
	/// -77, so the pan runs from -77 to 77, and opening or closing the menu sets it to 77.
	/// </summary>
	private float guiOffsetX = 0;
	/// <summary>
	/// Duration in milliseconds of every slide. The animations are timed with DateTime.Now rather
	/// than Time, so they keep running while Time.timeScale is 0.
	/// </summary>
	private int animeTime = 400;
	/// <summary>
	/// Horizontal slide of the jewel menu and its dialogs. Screen.width means fully off to the
	/// right and 0 means in place. Update accepts open and close taps only at these exact values,
	/// so taps during a slide are ignored.
	/// </summary>
	private int animeOffset = 0;
	/// <summary>
	/// Shared by every screen and reset on each open or close. OnGUI turns the elapsed time into
	/// the current offset.
	/// </summary>
	private DateTime animeStartDate;
	/// <summary>
	/// Shared by every screen: true means the current slide runs outward. Each close method resets
	/// it once the slide finishes.
	/// </summary>
	private bool closeFlag;
	/// <summary>
	/// Screen size at the last Awake; Update reruns Awake when either value differs.
	/// </summary>
	private int sWidth;
	private int sHeight;

	// Basics
	private GameObject menu = null;	//流れる雲の背景の横に縦に浮いてくる『メニュー』の縦長のGameObject
	/// <summary>
	/// Example on a 640x960 screen with zoom 1: x = 640-128-2 = 510, y = 960-185-3 = 772, size
	/// 128x185. On 320x480 the narrow-screen values give x = 233, y = 342 and size 89.6x129.5.
	/// </summary>
	private Rect menuRect = new Rect(0, 0, 0, 0);	//『メニュー』の縦長GameObjectを配置する範囲

	private GameObject menuback = null;		//流れる雲の背景を四角で描画するためのGameObject
	private GameObject menubackDai = null;	//宝石を作る・作らない選択肢の背景を四角で描画するためのGameObject
	private GameObject menuBackButton = null;//『もどる』GameObject
	private GameObject makeAnother;			//『宝石をつくる』GameObject

	private Rect menuBackButtonRect = new Rect(0, 0, 0, 0);	//『もどる』GameObjectを配置する範囲
	/// <summary>
	/// Height of the back bar plus 5. It is added to the scroll value so jewel-menu content starts
	/// below the bar, and drawLabel hides labels above baseOffset - 30.
	/// </summary>
	private int baseOffset = 0;				//宝石項目のGameObjectY座標基準位置

	private GameObject oreNum = null;		//最上部の宝石オブジェクトの下にある看板型のGameObject
	private Rect oreNumRect = new Rect(0, 0, 0, 0);	//旧看板型GameObjectを配置する範囲
	private Rect boxRect = new Rect(0, 0, 0, 0);	//宝石アイテム表示箇所の背景を配置する範囲
	/// <summary>
	/// Only the left third of the back bar counts as the back button, although menuBackButtonRect
	/// draws the whole bar.
	/// </summary>
	private Rect backButtonRect = new Rect(0, 0, 0, 0);	//戻るボタンを実際に表示する範囲

	private GameObject dai1 = null;			//作る・作らないの選択肢（作る）
	private GameObject dai2 = null;			//作る・作らないの選択肢（作らない）

	/// <summary>
	/// Parked at 1000,1000; only its width and height are read, because OnGUI computes the dialog
	/// position each frame.
	/// </summary>
	private Rect daiRect = new Rect(0, 0, 0, 0);	//作る・作らない選択肢ダイアログのGameObjectを配置する範囲

	private GameObject daiY = null;			//ダイアログ表示の際の、作る場合に表示するOKボタンのGameObject
	private GameObject daiN = null;			//ダイアログ表示の際の、作る場合に表示するNGボタンのGameObject

	/// <summary>
	/// OnGUI writes the animated button inset back into both Rects every dialog frame, so Update
	/// hit-tests against where the buttons are actually drawn.
	/// </summary>
	private Rect daiYRect = new Rect(0, 0, 0, 0);	//ダイアログ表示の際OKボタン期待を配置する範囲
	private Rect daiNRect = new Rect(0, 0, 0, 0);	//ダイアログ表示の際NGボタン期待を配置する範囲

	//カメラの角度退避用変数。メニュー表示画面に入る/戻る時、カメラ表示角度を設定
	//する必要があり、その準備用に現在のカメラの表示角度などを退避する際に使用する
	private static Quaternion cameraTmp;		
	/// <summary>
	/// Static; saved when a screen opens and written back to the main camera when that screen
	/// starts closing.
	/// </summary>
	private static Vector3 cameraPosTmp;

	//ヘルプページ用GameObject画像
	private Rect helpRect = new Rect(0, 0, 0, 0);			//画面右上の「ヘルプ」ボタンを配置するRect
	private Rect helpBackRect = new Rect(0, 0, 0, 0);		//ヘルプを閉じるのに利用する
	private Rect helpTopRect = new Rect(0, 0, 0, 0);		//ヘルプ画面上部のRect
	private Rect help1Rect = new Rect(0, 0, 0, 0);			//細かな説明部の一枚目
	private Rect help2Rect = new Rect(0, 0, 0, 0);			//細かな説明部の二枚目
	private GameObject help = null;							//画面右上の「ヘルプ」ボタンGameObject
	private GameObject help1 = null;						//細かな説明部の一枚目
	private GameObject help2 = null;						//細かな説明部の二枚目
	private GameObject helpTop = null;						//ヘルプ画面上部
	private GameObject helpBack = null;						//ヘルプ画面の背景部分
	/// <summary>
	/// -Screen.width while closed and 0 when fully open, so help slides in from the left.
	/// </summary>
	private int helpAnimeOffset = 0;						//ヘルプ表示アニメーションの為のoffset値	

	//ショップ用GameObject画像
	private Rect shopRect = new Rect(0, 0, 0, 0);			//画面右上の「ショップ」ボタンを配置するRect
	/// <summary>
	/// Same corner as shopRect but taller (74 vs 49, or 46.5 vs 21.5), so touches just beyond the
	/// drawn button still open the shop.
	/// </summary>
	private Rect shopTouchRect = new Rect(0, 0, 0, 0);		//画面上の「ショップ」ボタンにタッチ判定、もしくはマウス判定を配置するRect
	private Rect shopBackRect = new Rect(0, 0, 0, 0);		//ショップを閉じるのに利用する
	private Rect shopTopRect = new Rect(0, 0, 0, 0);		//ショップ画面上部のRect
	private Rect shopBtnCoin100Rect = new Rect(0, 0, 0, 0);	//100コイン購入ボタンのRect
	private Rect shopBtnCoin300Rect = new Rect(0, 0, 0, 0);	//300コイン購入ボタンのRect
	private Rect shopBtnCoin500Rect = new Rect(0, 0, 0, 0);	//500コイン購入ボタンのRect
	private Rect shopBtnCoin1000Rect = new Rect(0, 0, 0, 0);//1000コイン購入ボタンのRect
	private Rect shopBtnAdsRect = new Rect(0, 0, 0, 0);		//広告除去購入ボタンのRect

	private GameObject shop = null;							//画面右上の「ショップ」ボタンGameObject
	private GameObject shopBtnCoin100 = null;				//100コイン購入ボタンのGameObject
	private GameObject shopBtnCoin300 = null;				//300コイン購入ボタンのGameObject
	private GameObject shopBtnCoin500 = null;				//500コイン購入ボタンのGameObject
	private GameObject shopBtnCoin1000 = null;				//1000コイン購入ボタンのGameObject
	private GameObject shopBtnAds = null;					//広告除去ボタンのGameObject
	private GameObject shopTop = null;						//ショップ画面上部
	private GameObject shopBack = null;						//ショップ画面の背景部分

	/// <summary>
	/// -Screen.height while closed and 0 when open; the shop slides vertically rather than
	/// sideways.
	/// </summary>
	private int shopAnimOffset = 0;							//ショップ表示アニメーションの為のoffset値
	
	//他のゲームへ誘導用GameObject画像
	private Rect moreGamesRect = new Rect(0, 0, 0, 0);		//MoreGamesボタンを配置するRect
	private Rect moreGamesTouchRect = new Rect(0, 0, 0, 0);	//MoreGamesボタンにタッチ判定、もしくはマウス判定を配置するRect

	private GameObject moreGames = null;					//画面右上の「MoreGames」ボタンGameObject

	/// <summary>
	/// Each load flag keeps its load method from creating a second set of images; the matching
	/// unload method clears it after destroying them.
	/// </summary>
	private bool oreDaiLoadFlag = false;	//ジュエルメニューの各ゲームオブジェクトが読み込まれているかのフラグ
	private bool helpLoadFlag = false;		//ヘルプメニューに必要な各ゲームオブジェクト画像が読み込まれているかのフラグ
	private bool shopLoadFlag = false;		//ショップメニューに必要なゲームオブジェクト画像が読み込まれているかのフラグ


	/// <summary>
	/// Public, so set in the Inspector; OnGUI rewrites its text, color and offset every jewel-menu
	/// frame.
	/// </summary>
	public GameObject moneyText = null;		//コインの文字をここに入れます
	private GameObject loading = null;		//「つくっています・・・」フォントイメージの格納庫

	/// <summary>
	/// Static, set in Start. Update uses it for the two-second input delay, and OnGUI uses it for
	/// the hint blink.
	/// </summary>
	private static DateTime startDate;		//GUIMenu.csが起動した時間

    /// <summary>
    /// Static, so only an instance that finds the field null loads it; nothing in this class
    /// destroys it.
    /// </summary>
    private static GameObject tsukureru = null;			//タップ位置にマークを出すためのGameObject（宝石でタップ位置を教えるためのお助け機能）
    /// <summary>
    /// Stays DateTime.MinValue until the first shop open, which startShop checks. Only page-view
    /// tracking is throttled; the shop itself still opens.
    /// </summary>
    private static DateTime touchShopDate;	//shopボタンを連打させない為の時間変数　
	private static DateTime moreGamesDate;	//moreGamesボタンを連打させない為の時間変数　

	//スコアの時の星をモーション付きで表示する箇所で利用している。
	//スコア時の10×2=20星はこのGUIMenu.cs内で管理する。
	private GameObject[] star1 = new GameObject[10];
	/// <summary>
	/// star1 fills the main-screen tab. star2 fills the jewel menu's collection row, one per 10
	/// percent. starEx[i] is the popup for star i, and starRed marks the tapped star.
	/// </summary>
	private GameObject[] star2 = new GameObject[10];
	private GameObject[] starEx = new GameObject[10];
	private GameObject starRed = null;
	/// <summary>
	/// Index of the star2 tapped in Update, or -1 for none. OnGUI shows the popup once and resets
	/// it to -1.
	/// </summary>
	private int starFlag = -1;

	//ゲーム起動、ロード時に行う動作をここで定義する
	void Awake()
	{
		//iPhone4以下ではサイズがおかしいので補正
		if (Screen.width <= 400)
		{
			// These values are never set back if the screen later grows past 400 px, because the
			// block only runs for narrow screens.
			screenSizeOffsetX = 43;
			screenSizeOffsetY = -50;
			screenSizeZoom = 0.7f;
		}
		
		//もしmenuGameObject用変数がnullなら、Resource.Load（画像読み込み）
		if (menu == null)
		{
			// The null guard keeps a rerun of Awake after a resize from creating a second image.
			menu = Util.getImage(0f, Util.language() + "menu");
		}

		//右上の「メニュー」文字表示の範囲を設定。
		//注２、上は文字の範囲であって、文字のGameObjectは別途作成される
		menuRect = new Rect(Screen.width - 128 + screenSizeOffsetX - 2, Screen.height - 185 - 3 - screenSizeOffsetY,
			128f * screenSizeZoom, 185f * screenSizeZoom);

		//このゲームで利用する星GameObjectを読み込む
		for (int i = 0; i < 10; i++)
		{
			// There are ten stars, one per 10 percent of JewelState.percent. OnGUI places them in
			// two rows of five.
			if (star1[i] == null) star1[i] = Util.getImage(0.1f, "star1");	//レベル判定箇所で利用する星
		}

		//ヘルプの「！」印を配置できる範囲を設定
		if (help == null)
		{
			help = Util.getImage(0.5f, "help_btn");
		}

		//Liveの場合、Rectは種類で移動しない
		if (Util.fixRate() >= 1f)
		{
			// In the full-size layout the help, shop and MoreGames buttons sit 173, 238 and 303 px
			// below the top, 65 px apart. The compact layout uses 173, 198 and 223, so they are 25
			// px apart.
			helpRect = new Rect(0, Screen.height - 173 - screenSizeOffsetY * 4, 92, 49);
		}
		//Mobileの場合、Rectは種類で移動する
		else
		{
			helpRect = new Rect(0, Screen.height - 173, 41, 21.5f);
		}

		//ショップボタンを配置できる範囲を設定
		if (shop == null)
		{
			shop = Util.getImage(0.5f, "shop_btn");
		}

		//Liveの場合、Rectは種類で移動しない
		if (Util.fixRate() >= 1f)
		{
			shopRect = new Rect(0, Screen.height - 238 - screenSizeOffsetY * 4, 92, 49);
			shopTouchRect = new Rect(0, Screen.height - 238 - screenSizeOffsetY * 4, 92, 74);
		}
		//Mobileの場合、Rectは種類で移動する
		else
		{
			shopRect = new Rect(0, Screen.height - 198, 41, 21.5f);
			shopTouchRect = new Rect(0, Screen.height - 198, 41, 46.5f);
		}

		//日本語モードの場合は、MoreGamesボタンを表示する
		if (isJapanese())
		{
			//moreGamesボタンを配置できる範囲を設定
			if (moreGames == null)
			{
				// moreGames stays null for other languages, which is why every later use is
				// guarded by isJapanese().
				moreGames = Util.getImage(0.5f, "MoreGames_btn");
			}

			//Liveの場合、Rectは種類で移動しない
			if (Util.fixRate() >= 1f)
			{
				moreGamesRect = new Rect(0, Screen.height - 303 - screenSizeOffsetY * 4, 92, 49);
				moreGamesTouchRect = new Rect(0, Screen.height - 303 - screenSizeOffsetY * 4, 92, 74);
			}
			//Mobileの場合、Rectは種類で移動する
			else
			{
				moreGamesRect = new Rect(0, Screen.height - 223, 41, 21.5f);
				moreGamesTouchRect = new Rect(0, Screen.height - 223, 41, 46.5f);
			}
		}
		/* ヘルプ関連のRect設定 */
		{
			// Heights scale with Screen.width/400 so the images keep their aspect ratio; at 800 px
			// wide the top bar is 136, page one 1810 and page two 1428. The pages stack down from
			// the top bar and run below the screen, reached by scrolling.
			int helpTopHeight = (int)(Screen.width / 400f * 68);			//画面上部の高さを設定しておく
			int help1Height = (int)(Screen.width / 400f * 905);			//ヘルプ1枚目の「タッチして宝石を作れ！」部分の高さを設定しておく
			int help2Height = (int)(Screen.width / 400f * 714);			//ヘルプ2枚目の「MAX + 13個」部分の高さを設定しておく

			helpTopRect = new Rect(0, Screen.height - helpTopHeight, Screen.width, helpTopHeight);

			// Only the right third of the top bar closes help; shopBackRect below uses the same
			// layout.
			helpBackRect = new Rect(Screen.width * 2 / 3, Screen.height - helpTopHeight, Screen.width / 3, helpTopHeight);

			help1Rect = new Rect(0, Screen.height - helpTopHeight - help1Height, Screen.width, help1Height);
			help2Rect = new Rect(0, Screen.height - helpTopHeight - help1Height - help2Height, Screen.width, help2Height);
		}

		/* ショップ関連のRect設定 */
		{
			int shopTopHeight = (int)(Screen.width / 400f * 68);					//画面上部の高さを設定しておく
			shopTopRect = new Rect(0, Screen.height - shopTopHeight, Screen.width, shopTopHeight);
			shopBackRect = new Rect(Screen.width * 2 / 3, Screen.height - shopTopHeight, Screen.width / 3, shopTopHeight);

			//縦横比1.5未満(3:4のiPadなど)の場合の設定
			if ((float)Screen.height / Screen.width < 1.5)
			{
				// In this branch btn100Height is used as each button's width. Example at 768x1024
				// (ratio 1.33): width 288, margin (768-576)/3 = 64, height 345.6. Two rows of two
				// buttons sit under the top bar.
				int btn100Height = (int)((Screen.height / 800f) * 225);			//購入リンク100ボタンの高さを設定しておく
				int marginX = (int)((Screen.width - btn100Height * 2) / 3f);	//購入リンクの横間隔
				shopBtnCoin100Rect = new Rect(marginX, (Screen.height - shopTopHeight - (Screen.height / 800.0f) * 270), btn100Height, (Screen.height / 800.0f) * 270);
				shopBtnCoin300Rect = new Rect(marginX * 2 + btn100Height, (Screen.height - shopTopHeight - (Screen.height / 800.0f) * 270), btn100Height, (Screen.height / 800.0f) * 270);
				shopBtnCoin500Rect = new Rect(marginX, (Screen.height - shopTopHeight - (Screen.height / 800.0f) * 540), btn100Height, (Screen.height / 800.0f) * 270);
				shopBtnCoin1000Rect = new Rect(marginX * 2 + btn100Height, (Screen.height - shopTopHeight - (Screen.height / 800.0f) * 540), btn100Height, (Screen.height / 800.0f) * 270);
				// The ad-removal button is centred horizontally at the bottom edge (y 0), 400x160
				// scaled units.
				shopBtnAdsRect = new Rect(((Screen.width - (Screen.height / 800.0f) * 400) / 2), 0, (Screen.height / 800.0f) * 400, (Screen.height / 800.0f) * 160);
			}
			//縦横比1.5以上(3:2のiPhone、3:5のスマートフォンなど)の場合の設定
			else
			{
				// Example at 640x1136 (ratio 1.78): scale 1.333, so the buttons are 300 wide and
				// 360 high, and the margin is (int)((640-600)/3) = 13.
				int btn100Height = (int)((Screen.width/480.0f) * 270);			//購入リンク100ボタンの高さを設定しておく
				int marginX = (int)((Screen.width - (Screen.width / 480.0f) * 450) / 3f);	//購入リンクの横間隔
				shopBtnCoin100Rect = new Rect(marginX, (Screen.height - shopTopHeight - btn100Height), (Screen.width / 480.0f) * 225, btn100Height);
				shopBtnCoin300Rect = new Rect(marginX * 2 + (Screen.width / 480.0f) * 225, (Screen.height - shopTopHeight - btn100Height), (Screen.width / 480.0f) * 225, btn100Height);
				shopBtnCoin500Rect = new Rect(marginX, (Screen.height - shopTopHeight - btn100Height * 2), (Screen.width / 480.0f) * 225, btn100Height);
				shopBtnCoin1000Rect = new Rect(marginX * 2 + (Screen.width / 480.0f) * 225, (Screen.height - shopTopHeight - btn100Height * 2), (Screen.width / 480.0f) * 225, btn100Height);
				shopBtnAdsRect = new Rect(((Screen.width - (Screen.width / 480.0f) * 400) / 2), 0, (Screen.width / 480.0f) * 400, (Screen.width / 480.0f) * 160);
			}
		}

		/* 宝石メニュー関連のRect設定 */
		{
			// Reading the static field makes the hint image one object shared by every instance.
			if (tsukureru == null)
			{
				tsukureru = Util.getImage(0.5f, Util.language() + "tsukureru");
			}

			// The back bar is 81 px high at 480 px wide and scales with the width; on a 640-px
			// screen it is 108.
			int height = (int)(Screen.width / 480.0f * 81);
			menuBackButtonRect = new Rect(0, Screen.height - height, Screen.width, height);

			baseOffset = height + 5;

			backButtonRect = new Rect(0, Screen.height - height, Screen.width / 3, height);
			// The jewel panel keeps a fixed 474-px width. Its x goes negative on narrower screens,
			// which enables the horizontal pan in OnGUI.
			oreNumRect = new Rect((Screen.width - 474) / 2, Screen.height - 789, 474, 789);
			//左端にはみ出る場合は、はみ出し分を作る
			if (oreNumRect.x < 0)
			{
				guiOffsetX = -oreNumRect.x;
			}
			// Only boxRect.x is read later, as the left edge of each jewel row.
			boxRect = new Rect((Screen.width - 480) / 2, Screen.height - 214, 480, 214);

			collectionRect = new Rect((Screen.width - 474) / 2, Screen.height - 901, 474, 96);
		}

		/* ダイアログ箇所のRect設定 */
		{
			// The dialog body is a square 70 percent of the screen width. The buttons are 30
			// percent wide with a 132:50 ratio; at 640 px the buttons are 192x72.
			int daiWidth = (int)(Screen.width * 0.7);

			daiRect = new Rect(1000, 1000, daiWidth, daiWidth);

			daiWidth = (int)(Screen.width * 0.3);
			int daiHeight = daiWidth * 50 / 132;
			
			daiYRect = new Rect(1000, 1000, daiWidth, daiHeight);
			daiNRect = new Rect(1000, 1000, daiWidth, daiHeight);
		}

		//アニメーション用変数初期化
		animeOffset = Screen.width;
		// Starting every offset at its closed value is required, because Update's open checks
		// compare against exactly these values.
		helpAnimeOffset = -Screen.width;
		shopAnimOffset = -Screen.height;

		// Recording the size here lets Update detect the next change.
		sWidth = Screen.width;
		sHeight = Screen.height;

	}

	//ゲーム開始時に行う動作をここで定義する
	void Start()
	{
		//ゲーム開始タイムスタンプを保存する
		startDate = DateTime.Now;

		//画面遷移直後に利用者が指を動かしていると、宝石画面に飛ぶ現象を防止するために、
		//ゲーム開始2秒間は、利用者がタッチした場所も取得しない

        if (Property.language == SystemLanguage.Korean)
        {
            // Only Korean-language builds make these two Util calls, once at start.
            Util.splashFinish();
            Util.agecheck();
        }

	}

	// Update is called once per frame
	void Update()
	{
		//画面の解像度が、ゲーム開始時点から変わってしまった場合、Awakeを再実行して前回のサイズ変化による変更点を修正している。
		if (sWidth != Screen.width || sHeight != Screen.height)
		{
			// Rerunning Awake recomputes every Rect for the new size, and its null checks keep the
			// images already created.
			Awake();
		}

		//カメラ移動アニメーション中はメニュー表示を非表示とし、終了後表示する
		if (Camera.main.animation.IsPlaying("Camera"))
		{
			// While the "Camera" animation plays, the buttons are parked off-screen and all input
			// is skipped by the early return.
			menu.gameObject.guiTexture.pixelInset = new Rect(-1000, -1000, 10, 10);

			help.gameObject.guiTexture.pixelInset = new Rect(-1000, -1000, 10, 10);
			shop.gameObject.guiTexture.pixelInset = new Rect(-1000, -1000, 10, 10);
			if (isJapanese()) moreGames.gameObject.guiTexture.pixelInset = new Rect(-1000, -1000, 10, 10);
			return;
		}
		menu.gameObject.guiTexture.pixelInset = menuRect;
		help.gameObject.guiTexture.pixelInset = helpRect;
		shop.gameObject.guiTexture.pixelInset = shopRect;
		if (isJapanese()) moreGames.gameObject.guiTexture.pixelInset = moreGamesRect;

		//画面遷移直後に利用者が指を動かしていると、宝石画面に飛ぶ現象を防止するために、
		//ゲーム開始時刻から2秒経過していない場合は、タッチ判定もしない
		TimeSpan ts = DateTime.Now - startDate;
		// Touches in the first two seconds after Start are dropped, so a finger already moving
		// when the scene appears cannot open a screen.
		if (ts.TotalMilliseconds < 2000) return;

		Vector2 touch;
        bool backFlag = false;
		bool touchEndFlag = false;

		//マルチタッチは回避
		if (Input.touchCount > 0)
		{
			// Only the first touch is read. Any touch phase can open a screen, but purchases,
			// items, stars and MoreGames also need touchEndFlag, which a touch sets only on Ended.
			touch = Input.GetTouch(0).position;
			if(Input.GetTouch(0).phase == TouchPhase.Ended)touchEndFlag = true;
		}
		else if (Input.GetButtonDown("Fire1"))
		{
			// A mouse press counts as a completed tap at once.
			touch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			touchEndFlag = true;
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			backFlag = true;
			// Escape moves the touch point far outside every Rect, so only the backFlag branches
			// can react; in MAIN it quits the app for Korean only.
			touch = new Vector2(-10000, -10000);
			//ここで戻るを押すとアプリを終了
			//iPhoneでは利用しないので
			if (DisplayState.getState() == DisplayState.MAIN)
			{
				if (Property.language == SystemLanguage.Korean)
					Util.applicationQuit();
			}
		}
		else
		{
			// No touch, click or Escape this frame means there is nothing to do.
			return;
		}

		//以降は、タッチもしくはマウスをクリックしている場合の動作

		if(menuRect.Contains(touch) && DisplayState.getState() == DisplayState.MAIN &&
			animeOffset == Screen.width)
		{
			// Opening needs MAIN and a fully closed slide. The sequence is: change state, reset
			// the pan, reset the scroll, freeze time outside the macOS editor, save the camera,
			// play the sound, load images and start the slide.
			DisplayState.setState(DisplayState.ORE);

			guiOffsetX = -oreNumRect.x;

			Scroll.reset(6780 - Screen.height);


			if (Application.platform != RuntimePlatform.OSXEditor)
			{
				Time.timeScale = 0f;
			}
			cameraTmp = GameObject.Find("Main Camera").transform.rotation;
			cameraPosTmp = GameObject.Find("Main Camera").transform.position;

			Instantiate(menuSound);
			oreDaiLoad();

			//アニメーション開始
			animeStartDate = DateTime.Now;

			// Clearing this hides the blinking hint on the main screen from now on.
			JewelState.tsukureru = false;
			return;
		}
		else if(helpRect.Contains(touch) && DisplayState.getState() == DisplayState.MAIN &&
				helpAnimeOffset == -Screen.width)
		{
			DisplayState.setState(DisplayState.HELP);

			// The help scroll range is the stacked page height minus the screen height, plus 200
			// px of slack.
			Scroll.reset(helpTopRect.height + help1Rect.height + help2Rect.height - Screen.height + 200);

			if (Application.platform != RuntimePlatform.OSXEditor)
			{
				Time.timeScale = 0f;
			}
			cameraTmp = GameObject.Find("Main Camera").transform.rotation;
			cameraPosTmp = GameObject.Find("Main Camera").transform.position;
			Instantiate(helpSound);
			helpLoad();
			//アニメーション開始
			animeStartDate = DateTime.Now;
			return;
		}
		else if (shopTouchRect.Contains(touch) && DisplayState.getState() == DisplayState.MAIN &&
				shopAnimOffset == -Screen.height)
		{
			DisplayState.setState(DisplayState.SHOP);

			if (Application.platform != RuntimePlatform.OSXEditor)
			{
				Time.timeScale = 0f;
			}
			cameraTmp = GameObject.Find("Main Camera").transform.rotation;
			cameraPosTmp = GameObject.Find("Main Camera").transform.position;
			// The shop reuses the help sound on both opening and closing.
			Instantiate(helpSound);
			startShop();

			//アニメーション開始
			animeStartDate = DateTime.Now;

			return;
		}
		else if (isJapanese() && moreGamesTouchRect.Contains(touch) && DisplayState.getState() == DisplayState.MAIN)
		{

			// MoreGames changes no state. It acts only on a finished tap, and startMoreGames
			// throttles it to once per second.
			if (touchEndFlag)
			{
				startMoreGames();
			}
			return;
		}
        //ここから下はショップ画面の購入ボタンを押したと判断した場合の処理
        else if (shopBtnCoin100Rect.Contains(touch) && DisplayState.getState() == DisplayState.SHOP && shopAnimOffset==0 &&
			touchEndFlag)
		{
			// Purchase taps count only once the shop has fully risen (offset 0) and the touch has
			// ended. Indices 0 to 4 follow the 100, 300, 500, 1000 coin and ad-removal buttons.
			Util.RequestPurchase(0);
			return;
		}
		else if (shopBtnCoin300Rect.Contains(touch) && DisplayState.getState() == DisplayState.SHOP && shopAnimOffset == 0 &&
			touchEndFlag)
		{
			Util.RequestPurchase(1);
			return;
		}
		else if (shopBtnCoin500Rect.Contains(touch) && DisplayState.getState() == DisplayState.SHOP && shopAnimOffset == 0 &&
			touchEndFlag)
		{
			Util.RequestPurchase(2);
			return;
		}
		else if (shopBtnCoin1000Rect.Contains(touch) && DisplayState.getState() == DisplayState.SHOP && shopAnimOffset == 0 &&
			touchEndFlag)
		{
			Util.RequestPurchase(3);
			return;
		}
		else if (shopBtnAdsRect.Contains(touch) && DisplayState.getState() == DisplayState.SHOP && shopAnimOffset == 0 &&
			touchEndFlag)
		{
			Util.RequestPurchase(4);
			return;
		}
		
		//ここからは、メニュー表示中に「戻る」を押下した場合の動作記載
		if ((backFlag || backButtonRect.Contains(touch)))
		{
			// The state stays ORE here; OnGUI slides the menu out and calls closeMenu when
			// animeOffset reaches Screen.width. Time scale and camera are restored at the start of
			// the slide.
			if (DisplayState.getState() == DisplayState.ORE && animeOffset == 0 )
			{
				closeFlag = true;
				animeStartDate = DateTime.Now;
				guiOffsetX = -oreNumRect.x;

                //物理演算を動かすフラグと戻るボタン設定
				Time.timeScale = 1f;
				GameObject.Find("Main Camera").transform.rotation = cameraTmp;
				GameObject.Find("Main Camera").transform.position = cameraPosTmp;
				//宝石メニューからバックボタンを押した時のサウンドを再生してる
				Instantiate(menuSound);
                return;
            }
		}
		// Escape sets backFlag, so it reaches all three back checks; the state and offset
		// conditions let only the open screen react.
		if ((backFlag || helpBackRect.Contains(touch)))
		{
			if (DisplayState.getState() == DisplayState.HELP && helpAnimeOffset == 0)
			{
				closeFlag = true;
				animeStartDate = DateTime.Now;
                //物理演算を動かすフラグと戻るボタン設定
				Time.timeScale = 1f;
				GameObject.Find("Main Camera").transform.rotation = cameraTmp;
				GameObject.Find("Main Camera").transform.position = cameraPosTmp;
				Instantiate(helpSound);
                return;
            }
		}
		if ((backFlag || shopBackRect.Contains(touch)))
		{
			if (DisplayState.getState() == DisplayState.SHOP && shopAnimOffset == 0)
			{
				closeFlag = true;
				animeStartDate = DateTime.Now;
                //物理演算を動かすフラグと戻るボタン設定
				Time.timeScale = 1f;
				GameObject.Find("Main Camera").transform.rotation = cameraTmp;
				GameObject.Find("Main Camera").transform.position = cameraPosTmp;
				Instantiate(helpSound);
                return;
            }
		}

		//ここからは、メニュー表示中に各アイテム＋中央表示の「x 数量」を押下した場合の動作記載
		if (DisplayState.getState() == DisplayState.ORE)
		{
			// There are 26 jewel rows. The make button counts only when JewelState.isMake is true
			// for that row, and the view button always counts once the touch ends. Preferences are
			// saved before the dialog opens.
			for (int i = 0; i < 26; i++)
			{
				//タッチ座標がすでに販売されている宝石アイテムだった場合
				if (JewelState.tsukuruImage[i].guiTexture.pixelInset.Contains(touch) && touchEndFlag &&
					JewelState.isMake(i))
				{
					PlayerPrefs.Save();
					DisplayState.setJewel(i);
					DisplayState.setState(DisplayState.DAI1);

					Scroll.stop();
					
					// Resetting the timer makes the dialog's animeOffset restart from
					// Screen.width, so the dialog slides in over the stationary menu.
					animeStartDate = DateTime.Now;
					Instantiate(menuSound);
					return;
				}
				//「x 数量」を押下した場合の動作記載
				else if (JewelState.nagameruImage[i].guiTexture.pixelInset.Contains(touch) && touchEndFlag)
				{
					PlayerPrefs.Save();
					DisplayState.setJewel(i);
					DisplayState.setState(DisplayState.DAI2);

					Scroll.stop();

					animeStartDate = DateTime.Now;
					Instantiate(menuSound);
					return;
				}
			}

			// On every ORE input frame each popup and the red marker are parked first. A tapped
			// star then sets starFlag, so only the newest popup appears in OnGUI.
			for (int i = 0; i < 10; i++)
			{
				if (star2[i].guiTexture.pixelInset.Contains(touch) && touchEndFlag)
				{
					starFlag = i;
				}
				starEx[i].gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 256, 256);
				starRed.gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 256, 256);
			}
		}

		//「作る」ダイアログで「いいえ」もしくは戻るを押した場合
		if (backFlag || daiNRect.Contains(touch))
		{
			// "No" or Escape closes the make dialog only after it has fully slid in; OnGUI then
			// calls closeDai.
			if (DisplayState.getState() == DisplayState.DAI1 && animeOffset == 0)
			{
				closeFlag = true;
				animeStartDate = DateTime.Now;
				Instantiate(menuSound);
				return;
			}
		}
		//「作る」を押したと判断
		if (daiYRect.Contains(touch) && DisplayState.getState() == DisplayState.DAI1 && animeOffset == 0)
		{
			//作れないなら拒否
			if (!JewelState.make(DisplayState.getJewel()))
			{
				return;
			}
			// This point is reached only when JewelState.make accepted the jewel. BLANK keeps
			// OnGUI from drawing any screen while the centred 128x128 loading image shows, and the
			// "kuma" scene loads after saving.
			Time.timeScale = 1f;
			DisplayState.setState(DisplayState.BLANK);
			loading.gameObject.guiTexture.pixelInset =
				new Rect(Screen.width/2-64, Screen.height/2-64, 128, 128);
			Instantiate(menuSound);

			PlayerPrefs.Save();

			JewelState.setPercent();
			Application.LoadLevel("kuma");

			return;
		}

		//「眺める」ダイアログで「いいえ」もしくは戻るを押した場合
		if (backFlag ||daiNRect.Contains(touch))
		{
			// Uses the same "No" button Rect as the make dialog; the state check picks the view
			// dialog.
			if (DisplayState.getState() == DisplayState.DAI2 && animeOffset == 0)
			{
				closeFlag = true;
				animeStartDate = DateTime.Now;
				Instantiate(menuSound);
				return;
			}
		}
		//「宝石で遊ぶ」を押した
		if (daiYRect.Contains(touch) && DisplayState.getState() == DisplayState.DAI2 && animeOffset == 0)
		{
			// Viewing skips JewelState.make and setPercent and goes straight to the "jewel" scene.
			Time.timeScale = 1f;
			DisplayState.setState(DisplayState.BLANK);
			loading.gameObject.guiTexture.pixelInset =
				new Rect(Screen.width / 2 - 64, Screen.height / 2 - 64, 128, 128);
			Instantiate(menuSound);

			PlayerPrefs.Save();

			Application.LoadLevel("jewel");
			return;
		}
	}

	//ショップ画面に映り変わる時に通る動作を記載
	void startShop()
	{
		// Images load on every shop open. The page view is tracked only if more than a second has
		// passed since the last one, or on first use.
		shopLoad();
		TimeSpan ts = DateTime.Now - touchShopDate;
		if (ts.TotalMilliseconds > 1000 || touchShopDate == DateTime.MinValue)
		{
			Debug.Log("Time:" + ts.TotalMilliseconds);
			
			//トラッキングビューの記録
			Util.trackPageView("/Shop");

			touchShopDate = DateTime.Now;
		}
	}

	//MoreGamesを押下した時の動作を記載
	void startMoreGames()
	{
		//MoreGamesボタンの連打防止
		TimeSpan ts = DateTime.Now - moreGamesDate;
		// Same once-per-second throttle as startShop, keyed on its own static timestamp.
		if (ts.TotalMilliseconds > 1000 || moreGamesDate == DateTime.MinValue)
		{
			Debug.Log("startMoreGames Time:" + ts.TotalMilliseconds);
			//開発元のサイトへ行く
			Util.goDeveloperSite();
			moreGamesDate = DateTime.Now;
		}
	}

	//日本語モードなのかをチェック（日本語の場合は、MoreGamesボタンを表示する）
	bool isJapanese()
	{
		if (Property.language == SystemLanguage.Japanese) return true;
		return false;
	}


	//メニュー表示を閉じた時の動作を記載する
	void closeMenu()
	{
		// Called by OnGUI when the slide-out ends. All three close methods call JewelState.unload
		// before destroying their own images.
		closeFlag = false;
		DisplayState.setState(DisplayState.MAIN);
		JewelState.unload();
		unOreDaiLoad();
	}

	//ショップ画面を閉じた時の動作を記載する
	void closeShop()
	{
		closeFlag = false;
		DisplayState.setState(DisplayState.MAIN);
		JewelState.unload();
		unShopLoad();
	}

	//ヘルプ画面を閉じた時の動作を記載する
	void closeHelp()
	{
		closeFlag = false;
		DisplayState.setState(DisplayState.MAIN);
		JewelState.unload();
		unHelpLoad();
	}

	//ダイアログを閉じた際の動作
	void closeDai()
	{
		// Returning to ORE with closeFlag false recomputes animeOffset from the same
		// animeStartDate. Its elapsed time already exceeds animeTime, so the menu is drawn at
		// offset 0 at once instead of sliding in again.
		Rect r = new Rect(-10000, -1000, 100, 100);

		//飛ばす予定のGameObjectたちの位置設定
		menubackDai.gameObject.guiTexture.pixelInset = r;
		dai1.gameObject.guiTexture.pixelInset = r;
		dai2.gameObject.guiTexture.pixelInset = r;
		daiY.gameObject.guiTexture.pixelInset = r;
		daiN.gameObject.guiTexture.pixelInset = r;

		closeFlag = false;
		DisplayState.setState(DisplayState.ORE);
	}
	void OnGUI()
	{
		if (DisplayState.getState() == DisplayState.MAIN)
		{
			// The debug buttons appear only when their Property flags are set. Reset clears the
			// coin, gem, jewel and level state and reloads "coinotoshi"; gemplus adds 1000 of each
			// of the 12 gem kinds.
			if (Property.reset && GUI.Button(new Rect(10, Screen.height - 30, 50, 20), "reset"))
			{
				CoinState.reset();
				GemState.reset();
				JewelState.reset();
				LvState.reset();
				DisplayState.setAnime(false);
				Application.LoadLevel("coinotoshi");
			}

			if (Property.gemplus && GUI.Button(new Rect(100, Screen.height - 30, 80, 20), "gemplus"))
			{
				for (int i = 0; i < 12; i++)
				{
					GemState.addGemNum(i, 1000);
				}
			}

			//カメラ移動アニメーション中はメニュー表示を非表示とし、終了後表示する
			if (!Camera.main.animation.IsPlaying("Camera"))
			{
				if (JewelState.tsukureru)
				{
					//一番上にある看板型の"宝石"の下にある看板型の「タッチして宝石を作れ！」部分
					TimeSpan ts = DateTime.Now - startDate;
					// Whole seconds since Start decide the blink: after 3.4 s the value is 3
					// (odd), so the hint shows, and after 4.1 s it hides.
					if ((int)(ts.TotalMilliseconds / 1000) % 2 == 1)
					{
						tsukureru.gameObject.guiTexture.pixelInset =
							new Rect(Screen.width - 50 - 145, Screen.height - 50 - 85, 145, 85);
					}
					else
					{
						tsukureru.gameObject.guiTexture.pixelInset = new Rect(-10000, -10000, 145, 85);
					}
				}
				else
				{
					tsukureru.gameObject.guiTexture.pixelInset = new Rect(-10000, -10000, 145, 85);
				}

				// count runs over ten slots in two rows of five, and stars are placed while count
				// is below percent/10. At 47 percent, stars 0 to 3 are placed, each row 23 px
				// (times zoom) lower than the last.
				int count = 0;
				for (int i = 0; i < 2; i++)
				{
					for (int j = 0; j < 5; j++)
					{
						if (count < (int)(JewelState.percent * 0.1f))
						{
							//縦長型の「メニュー」の文字の下部に表示してくる箇所星
							star1[count].gameObject.guiTexture.pixelInset =
								new Rect(menuRect.x + screenSizeZoom * j * 23 + 1,
								menuRect.y - screenSizeZoom * i * 23 + screenSizeZoom * 35,
								screenSizeZoom * 29,
								screenSizeZoom * 28);
						}
						count++;
					}
				}
			}
			return;
		}
		else if (DisplayState.getState() == DisplayState.DAI1 || DisplayState.getState() == DisplayState.DAI2)
		{
			// Opening either dialog ends the new-jewel notice for good.
			if (makedFlag)
			{
				makedFlag = false;
				PlayerPrefs.SetInt(Property.SaveVersion() + "makedFlag", 0);
				Destroy(makedWindow);
			}

			// Example at 640 px wide: 200 ms into a close gives 640*200/400 = 320, so the dialog
			// is half off-screen; opening uses 640 minus the same value.
			TimeSpan ts = DateTime.Now - animeStartDate;
			if (closeFlag)
			{
				animeOffset = (int)(Screen.width * ts.TotalMilliseconds) / animeTime;
				if (animeOffset >= Screen.width)
				{
					animeOffset = Screen.width;
					closeDai();
					return;
				}
			}
			else
			{
				animeOffset = Screen.width - (int)(Screen.width * ts.TotalMilliseconds) / animeTime;
				if (animeOffset <= 0)
				{
					animeOffset = 0;
				}
			}
			//ダイアログ表示の際の背景画像の表示。ダイアログ表示はアニメーションで画面右から移動表示させている
			menubackDai.gameObject.guiTexture.pixelInset = new Rect(animeOffset, 0, Screen.width, Screen.height);
			// Only the body image differs between the two dialogs; both share the Y and N buttons.
			// pixelInset y counts from the bottom, so 0.45 and 0.4 of the height are just below
			// the middle.
			if (DisplayState.getState() == DisplayState.DAI1)
			{
				dai1.gameObject.guiTexture.pixelInset =
					new Rect((int)(Screen.width * 0.15) + animeOffset, Screen.height * 0.45f, daiRect.width, daiRect.height);
			}
			else
			{
				dai2.gameObject.guiTexture.pixelInset =
					new Rect((int)(Screen.width * 0.15) + animeOffset, Screen.height * 0.45f, daiRect.width, daiRect.height);
			}

			daiY.gameObject.guiTexture.pixelInset =
				new Rect((int)(Screen.width * 0.15) + animeOffset, Screen.height * 0.4f, daiYRect.width, daiYRect.height);
			// Copying the drawn inset back is what moves the hit area used by Update.
			daiYRect = daiY.gameObject.guiTexture.pixelInset;
			daiN.gameObject.guiTexture.pixelInset =
				new Rect((int)(Screen.width * 0.6) + animeOffset, Screen.height * 0.4f, daiNRect.width, daiNRect.height);
			daiNRect = daiN.gameObject.guiTexture.pixelInset;
			return;
		}
		else if (DisplayState.getState() == DisplayState.SHOP)
		{
			// Shop offsets run from -Screen.height to 0. getOffsetRect subtracts its y argument,
			// so passing -shopAnimOffset adds shopAnimOffset and everything rises from one screen
			// below.
			TimeSpan ts = DateTime.Now - animeStartDate;
			if (closeFlag)
			{
				shopAnimOffset = -(int)(Screen.height * ts.TotalMilliseconds) / animeTime;
				if (shopAnimOffset <= -Screen.height)
				{
					shopAnimOffset = -Screen.height;
					closeShop();
					return;
				}
			}
			else
			{
				shopAnimOffset = -Screen.height + (int)(Screen.height * ts.TotalMilliseconds) / animeTime;
				if (shopAnimOffset >= 0)
				{
					shopAnimOffset = 0;
					//アニメーションで二重に反映されているため、角度を再設定しておく
					GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(-15.3f, 140f, 355.9f);
				}
			}
			//背景を四角く化かす表示アニメーションに準じたサイズ調整 
			shopBack.gameObject.guiTexture.pixelInset = new Rect(0, shopAnimOffset, Screen.width, Screen.height);

			//縦の長さを合わせて、背景を四角く化かす表示アニメーションに合わせて画像を縦に動かました。
			shopTop.gameObject.guiTexture.pixelInset = getOffsetRect(shopTopRect, 0, -shopAnimOffset);
			// The buttons move with the shop offset only; they are not affected by scrolling.
			shopBtnCoin100.gameObject.guiTexture.pixelInset = getOffsetRect(shopBtnCoin100Rect, 0, -shopAnimOffset);
			shopBtnCoin300.gameObject.guiTexture.pixelInset = getOffsetRect(shopBtnCoin300Rect, 0, -shopAnimOffset);
			shopBtnCoin500.gameObject.guiTexture.pixelInset = getOffsetRect(shopBtnCoin500Rect, 0, -shopAnimOffset);
			shopBtnCoin1000.gameObject.guiTexture.pixelInset = getOffsetRect(shopBtnCoin1000Rect, 0, -shopAnimOffset);
			shopBtnAds.gameObject.guiTexture.pixelInset = getOffsetRect(shopBtnAdsRect, 0, -shopAnimOffset);

			return;
		}
		else if (DisplayState.getState() == DisplayState.HELP)
		{
			// Help slides in from the left edge, mirroring the jewel menu.
			TimeSpan ts = DateTime.Now - animeStartDate;
			if (closeFlag)
			{
				helpAnimeOffset = -(int)(Screen.width * ts.TotalMilliseconds) / animeTime;
				if (helpAnimeOffset <= -Screen.width)
				{
					helpAnimeOffset = -Screen.width;
					closeHelp();
					return;
				}
			}
			else
			{
				helpAnimeOffset = -Screen.width + (int)(Screen.width * ts.TotalMilliseconds) / animeTime;
				if (helpAnimeOffset >= 0)
				{
					helpAnimeOffset = 0;
					GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(-15.3f, 140f, 355.9f);
				}
			}
			// The scroll value goes in as the vertical offset for both pages, while the top bar
			// gets 0 and stays fixed.
			float detectScroll = Scroll.detect();
			//背景を四角く化かす表示アニメーションに準じたサイズ調整
			helpBack.gameObject.guiTexture.pixelInset = new Rect(helpAnimeOffset, 0, Screen.width, Screen.height);
			//縦の長さを合わせて、背景を四角く化かす表示アニメーションに合わせて画像を縦に動かました。
			helpTop.gameObject.guiTexture.pixelInset = getOffsetRect(helpTopRect, helpAnimeOffset, 0);
			help1.gameObject.guiTexture.pixelInset = getOffsetRect(help1Rect, helpAnimeOffset, (int)detectScroll);
			help2.gameObject.guiTexture.pixelInset = getOffsetRect(help2Rect, helpAnimeOffset, (int)detectScroll);

			return;
		}
		//↑アイテム・宝石背景部分 ↓宝石表示部分
		else if (DisplayState.getState() == DisplayState.ORE)
		{
			//メニュー項目（宝石画像など）を読み込む
			oreDaiLoad();
			// offsetX stays 0 unless the panel is wider than the screen. diff becomes 80 after the
			// hint row so that later rows leave room for makeAnother.
			int offsetX = 0;
			int offsetY = 0;
			int index = JewelState.getHintIndex();
			int diff = 0;

			TimeSpan ts = DateTime.Now - animeStartDate;
			//宝石メニューから戻ると判断時の表示動作
			if (closeFlag)
			{
				// The menu closes only after the slide reaches Screen.width; closeMenu then
				// destroys the images this branch draws, which is why it returns at once.
				animeOffset = (int)(Screen.width * ts.TotalMilliseconds) / animeTime;
				if (animeOffset >= Screen.width)
				{
					animeOffset = Screen.width;
					closeMenu();
					return;
				}
			}
			//宝石メニュー表示の際の表示動作
			//初見の時は右から左へ画面が出てくる
			else
			{
				animeOffset = Screen.width - (int)(Screen.width * ts.TotalMilliseconds) / animeTime;
				if (animeOffset <= 0)
				{
					animeOffset = 0;
					//アニメーションで二重に反映されているため、角度を再設定しておく
					GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(-15.3f, 140f, 355.9f);
				}
			}
			//左端にはみ出す場合
			if (oreNumRect.x < 0)
			{
				//スワイプの操作
				if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					// A moving touch pans by its frame delta, or the Horizontal axis adds its
					// value; both are then clamped so the panel edge never passes the screen edge.
					Vector2 touchDelta = Input.GetTouch(0).deltaPosition;
					guiOffsetX += touchDelta.x;
				}
				//横スクロールボタン変数（Horizontal）の操作
				else if (Input.GetAxis("Horizontal") != 0)
				{
					guiOffsetX += Input.GetAxis("Horizontal");
				}

				if (guiOffsetX < oreNumRect.x) guiOffsetX = oreNumRect.x;
				if (guiOffsetX > -oreNumRect.x) guiOffsetX = -oreNumRect.x;

				offsetX = (int)(guiOffsetX);
			}

			//縦スクロール
			offsetY = (int)(Scroll.detect()) + baseOffset;

			//新しい宝石が出来たフラグがtrueのとき
			if (makedFlag)
			{
				// The notice slides with the menu. Example: with makedSP 85, scrolling to offsetY
				// 190 is a change of 105, which is over 100, so the notice is dismissed.
				makedWindow.gameObject.guiTexture.pixelInset =
					new Rect(Screen.width / 2 - 128 + animeOffset, Screen.height / 2 - 128, 256, 256);
				//新しい宝石が出来た時のスクロールバー位置から100px以上離れたら、掲示モードを終了する
				if (Math.Abs(makedSP - offsetY) > 100)
				{
					makedFlag = false;
					PlayerPrefs.SetInt(Property.SaveVersion() + "makedFlag", 0);
					Destroy(makedWindow);
				}
			}

			//宝石メニュー表示において
			//背景（右から左へ表示のため背景を四角く化かす表示アニメーションに準じたサイズ調整）
			menuback.gameObject.guiTexture.pixelInset = new Rect(animeOffset, 0, Screen.width, Screen.height);
			//「もどる」GameObjectを右から左へ表示するので、animeOffsetを指定
			menuBackButton.gameObject.guiTexture.pixelInset = getOffsetRect(menuBackButtonRect, animeOffset, 0);

			if (offsetY < -oreNumRect.height)
			{
				// Deactivating the panel once scrolled past its full height keeps it from drawing
				// off-screen.
				oreNum.gameObject.SetActiveRecursively(false);
			}
			else
			{
				oreNum.gameObject.SetActiveRecursively(true);
				oreNum.gameObject.guiTexture.pixelInset = getOffsetRect(oreNumRect, offsetX + animeOffset, offsetY);
			}

			int locationX;
			int locationY;
			string output;

			//所持コインの表示
			double drawMoney = GemState.getMoneyAll() + JewelState.getMoneyAll();
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				drawMoney *= 10;
			}
			else
			{
				drawMoney /= 100.0;
			}
			
			output = String.Format("{0:N0}", drawMoney);

			moneyText.guiText.material.color = new Color(0.187f, 0f, 0f);
			moneyText.guiText.text = output;	//コインの合計数を表示させる

			// Shifting left 8 px per character roughly centres the number; pixelOffset y counts
			// from the bottom, so scrolling lowers it.
			locationX = Screen.width / 2 + 40 - output.Length * 8 + offsetX + animeOffset;
			moneyText.guiText.pixelOffset = new Vector2(locationX, Screen.height - 10 - offsetY);

			//【宝石１２種類分の】の"宝石の粉 ×数量"部分表示
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					// ore = j*4 + i, so row j lists gems 4j to 4j+3 in four columns 119 px apart.
					// GUI.Label y counts from the top, so adding offsetY moves labels the same way
					// the insets move.
					int ore = j * 4 + i;
					output = "x " + GemState.getGemNum(ore);
					locationX = Screen.width / 2 - 189 + i * 119 - (output.Length - 3) * 8 + offsetX + animeOffset;
					locationY = 232 + j * 250 + offsetY;
					drawLabel(output, locationX, locationY, white18text);
				}
			}

			//収集率部分の表示
			collection.gameObject.guiTexture.pixelInset = getOffsetRect(collectionRect, offsetX + animeOffset, offsetY);
			string per = JewelState.getPercent();
			drawLabel(per, Screen.width / 2 + 120 + offsetX + animeOffset - per.Length * 8, 812 + offsetY, black30text);
			for (int i = 0; i < 10; i++)
			{
				// Earned stars keep z 35.1 and the rest are set to 0. A GUITexture's transform z
				// decides draw order, so unearned stars sit behind any layer with a higher z.
				if (i < (int)(JewelState.percent * 0.1f))
				{
					star2[i].transform.position = new Vector3(0, 0, 35.1f);
				}
				else
				{
					star2[i].transform.position = new Vector3(0, 0, 0);
				}
				// Stars are spaced 44.5 px across the collection banner and follow both the pan
				// and the scroll.
				star2[i].gameObject.guiTexture.pixelInset = 
					new Rect(collectionRect.x + i * 44.5f + 9 + offsetX + animeOffset, collectionRect.y + 1 - offsetY, 56, 54);
			}

			if (starFlag >= 0)
			{
				// The popup is centred about 50 px above the middle. The red marker covers the
				// tapped star, scrolling stops, and starFlag resets, so this runs once per tap.
				starEx[starFlag].gameObject.guiTexture.pixelInset = 
					new Rect((Screen.width - 256) / 2, Screen.height - (Screen.height / 2 + 50), 256, 107);
				starRed.gameObject.guiTexture.pixelInset =
					new Rect(collectionRect.x + starFlag * 44.5f + 9 + offsetX + animeOffset, collectionRect.y + 1 - offsetY, 56, 54);

				Scroll.stop();
				starFlag = -1;
			}

			//宝石アイテム表示箇所を縦に２６種類分表示している部分
			for (int i = 0; i < 26; i++)
			{
				// Rows are 214 px apart, and the first sits 1130 px below the top of the scrolled
				// content; pixelInset y counts from the bottom, hence Screen.height minus the
				// distance.
				drawBox(i, (int)(boxRect.x + offsetX + animeOffset), Screen.height - diff - 1130 - offsetY - i * 214);

				if (i == index)
				{
					// makeAnother sits 70 px below the hint row's y. The 80-px diff added
					// afterwards pushes every later row down to leave that gap; with no matching
					// index there is no gap.
					int y = Screen.height + diff - 1130 - offsetY - i * 214;
					makeAnother.guiTexture.pixelInset = new Rect(animeOffset + Screen.width / 2 - 150, y - 70, 300, 60);
					diff = 80;
				}
			}
		}
	}

	//起動・ロード中の動作
	public void oreDaiLoad()
	{
		// Called every ORE frame from OnGUI. JewelState.load runs every time, while image creation
		// runs only while oreDaiLoadFlag is false.
		JewelState.load();

		if (!oreDaiLoadFlag)
		{
			// The first number given to Util.getImage differs per layer: backgrounds 30 and 100,
			// dialogs 110, the loading image 120.
			menuback = Util.getImage(30f, "menuback");
			menuBackButton = Util.getImage(50f, Util.language() + "backB");

			oreNum = Util.getImage(33f, Util.language() + "genseki");

			menubackDai = Util.getImage(100f, "menuback");
			dai1 = Util.getImage(110f, Util.language() + "dialog_tsukuru");
			dai2 = Util.getImage(110f, Util.language() + "dialog_nagameru");
			daiY = Util.getImage(110f, Util.language() + "dialog_btn_y");
			daiN = Util.getImage(110f, Util.language() + "dialog_btn_n");
			loading = Util.getImage(120f, Util.language() + "loading");

			collection = Util.getImage(35f, Util.language() + "collection");
			makeAnother = Util.getImage(35f, Util.language() + "make_another");

			//もしFlagが1の場合は、新しい宝石を作った直後
			if (PlayerPrefs.GetInt(Property.SaveVersion() + "makedFlag", 0) == 1)
			{
				// The notice image and sound are created only when the saved flag was 1 as the
				// menu loads; makedSP is the scroll position at that moment.
				makedFlag = true;
				makedWindow = Util.getImage(122f, Util.language() + "new_acc");
				makedSP = (int)(Scroll.detect()) + baseOffset;
				Instantiate(makedSound);
			}

			//宝石全体の進捗状況を星で表示するための星たちを設定する
			for (int i = 0; i < 10; i++)
			{
				// star2 and the ten starEx popups are created once per menu load; unOreDaiLoad
				// destroys them and the next load creates fresh ones.
				star2[i] = Util.getImage(35.1f, "star2");	//宝石合計数を表現させるために利用している星にあたる
				starEx[i] = Util.getImage(99f, Util.language() + "starEx" + i);
			}
			starRed = Util.getImage(36f, "starRed");

			oreDaiLoadFlag = true;
		}
	}

	//宝石メニュー終了時の動作
	public void unOreDaiLoad()
	{
		Destroy(menuback);
		Destroy(menuBackButton);
		Destroy(oreNum);

		Destroy(menubackDai);
		Destroy(dai1);
		Destroy(dai2);
		Destroy(daiY);
		Destroy(daiN);

		Destroy(loading);

		Destroy(collection);
		Destroy(makeAnother);

		//makedFlagでテクスチャの個数が異なるため、チェックとnull値判定が必要
		if (makedFlag)
		{
			// makedWindow exists only while makedFlag is true; the clearing paths destroy it at
			// the same time.
			Destroy(makedWindow);
		}

		for (int i = 0; i < 10; i++)
		{
			Destroy(star2[i]);
			Destroy(starEx[i]);
		}

		Destroy(starRed);

		// Clearing the flag lets the next oreDaiLoad call create the whole set again.
		oreDaiLoadFlag = false;
	}

	//ヘルプを読み込む
	public void helpLoad()
	{
		if (!helpLoadFlag)
		{
			help1 = Util.getImage(35f, Util.language() + "help1");
			help2 = Util.getImage(35f, Util.language() + "help2");
			helpTop = Util.getImage(40f, Util.language() + "helpTop");
			helpBack = Util.getImage(30f, "menuback");
			
			// Help images are created once per opening; unHelpLoad destroys them when help closes.
			helpLoadFlag = true;
		}
	}

	//ヘルプ終了時の動作
	public void unHelpLoad()
	{
		Destroy(help1);
		Destroy(help2);
		Destroy(helpTop);
		Destroy(helpBack);

		helpLoadFlag = false;
	}

	//ショップを読み込む
	public void shopLoad()
	{
		if (!shopLoadFlag)
		{
			shopBtnCoin100 = Util.getImage(35f, Util.language() + "coin100");
			shopBtnCoin300 = Util.getImage(35f, Util.language() + "coin300");
			shopBtnCoin500 = Util.getImage(35f, Util.language() + "coin500");
			shopBtnCoin1000 = Util.getImage(35f, Util.language() + "coin1000");
			shopBtnAds = Util.getImage(35f, Util.language() + "ad");
			shopTop = Util.getImage(40f, Util.language() + "shoppingmall");
			shopBack = Util.getImage(30f, "menuback");
			
			shopLoadFlag = true;

			// Ads are turned off temporarily while the shop images exist, and unShopLoad turns
			// them back on.
			Util.enableDisableAdsTemporary(false);
		}
	}

	//ショップ終了時の動作
	public void unShopLoad()
	{
		Destroy(shopBtnCoin100);
		Destroy(shopBtnCoin300);
		Destroy(shopBtnCoin500);
		Destroy(shopBtnCoin1000);
		Destroy(shopBtnAds);
		Destroy(shopTop);
		Destroy(shopBack);

		shopLoadFlag = false;

		Util.enableDisableAdsTemporary(true);
	}

	/// <summary>
	/// Works only inside OnGUI, because GUI.Label does. w and h are measured from the top-left,
	/// unlike pixelInset.
	/// </summary>
	public void drawLabel(string s, int w, int h, GUISkin skin)
	{
		//新しい宝石が出来たとき
		if (makedFlag)
		{
			return;
		}

		// Labels above baseOffset - 30 would overlap the back bar, and those below the screen
		// bottom would be invisible, so both are skipped.
		if (h < baseOffset - 30 || h > Screen.height)
		{
			return;
		}
		GUI.Label(new Rect(w, h, 1000, 500), s, skin.GetStyle("Label"));
	}

	//Rectのx,y座標をoffsetx,offsetyで指定した分ずらして返す
	public Rect getOffsetRect(Rect r, int offsetX, int offsetY)
	{
		// x moves right by offsetX and y moves down by offsetY: (10,100) with offsets 5 and 20
		// becomes (15,80).
		return new Rect(r.x + offsetX, r.y - offsetY, r.width, r.height);
	}

	//宝石アイテム項目のx,y位置を表示する
	public void drawBox(int index, int x, int y)
	{
		// A row stays active while its bottom-based y lies between -300 and Screen.height. A
		// 214-px box with y down to -214 still shows partly, and -300 adds margin.
		if (y < -300 || y > Screen.height)
		{
			JewelState.boxImage[index].gameObject.SetActiveRecursively(false);
			JewelState.jewelImage[index, 0].gameObject.SetActiveRecursively(false);
			JewelState.jewelImage[index, 1].gameObject.SetActiveRecursively(false);
			JewelState.wakuImage[index, 0].gameObject.SetActiveRecursively(false);
			JewelState.wakuImage[index, 1].gameObject.SetActiveRecursively(false);
			JewelState.nagameruImage[index].gameObject.SetActiveRecursively(false);
			for (int i = 0; i < JewelState.materialNum[index]; i++)
			{
				JewelState.materialImage[index, i].gameObject.SetActiveRecursively(false);
			}
			JewelState.fusokuImage[index].gameObject.SetActiveRecursively(false);
			JewelState.tsukuruImage[index].gameObject.SetActiveRecursively(false);
			return;
		}
		JewelState.boxImage[index].gameObject.SetActiveRecursively(true);
		JewelState.jewelImage[index, 0].gameObject.SetActiveRecursively(true);
		JewelState.jewelImage[index, 1].gameObject.SetActiveRecursively(true);
		JewelState.wakuImage[index, 0].gameObject.SetActiveRecursively(true);
		JewelState.wakuImage[index, 1].gameObject.SetActiveRecursively(true);
		JewelState.nagameruImage[index].gameObject.SetActiveRecursively(true);
		for (int i = 0; i < JewelState.materialNum[index]; i++)
		{
			JewelState.materialImage[index, i].gameObject.SetActiveRecursively(true);
		}
		JewelState.fusokuImage[index].gameObject.SetActiveRecursively(true);
		JewelState.tsukuruImage[index].gameObject.SetActiveRecursively(true);

		// Within the box, the icon frame and jewel sit at (50,43) and the two buttons at x+320,
		// all 128 or 132 px wide.
		JewelState.boxImage[index].gameObject.guiTexture.pixelInset = new Rect(x, y, 480, 214);

		bool makeFlag = false;

		// canMake picks which of the two frames is shown; the other is parked at 10000.
		if (JewelState.canMake(index))
		{
			JewelState.wakuImage[index, 1].gameObject.guiTexture.pixelInset = new Rect(x + 50, y + 43, 128, 128);
			JewelState.wakuImage[index, 0].gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 128, 128);
			makeFlag = true;
		}
		else
		{
			JewelState.wakuImage[index, 0].gameObject.guiTexture.pixelInset = new Rect(x + 50, y + 43, 128, 128);
			JewelState.wakuImage[index, 1].gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 128, 128);
		}

		//持っていない場合
		if (JewelState.num[index] == 0)
		{
			// With no jewel owned, the first jewel image shows and the view button is parked, so
			// Update's view check cannot hit it.
			JewelState.jewelImage[index, 0].gameObject.guiTexture.pixelInset = new Rect(x + 50, y + 43, 128, 128);
			JewelState.jewelImage[index, 1].gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 128, 128);
			JewelState.nagameruImage[index].gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 132, 50);
		}
		//持っている場合
		else
		{
			JewelState.jewelImage[index, 1].gameObject.guiTexture.pixelInset = new Rect(x + 50, y + 43, 128, 128);
			JewelState.jewelImage[index, 0].gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 128, 128);
			JewelState.nagameruImage[index].gameObject.guiTexture.pixelInset =
				new Rect(x + 320, y + 50, 132, 50);

			// Screen.height - 90 - y converts the bottom-based row position into GUI.Label's
			// top-based coordinate.
			drawLabel("x" + JewelState.num[index], 73 + x, Screen.height - 90 - y, white22text);
		}

		// Material icons are centred for up to five slots: three materials leave two empty slots,
		// so (5-3)*16 = 32 px shift.
		int offset = (5 - JewelState.materialNum[index]) * 16;

		for (int i = 0; i < JewelState.materialNum[index]; i++)
		{
			//必要な宝石素材の画像
			JewelState.materialImage[index, i].gameObject.guiTexture.pixelInset =
				new Rect(x + JewelState.matePoint[i].x, y + JewelState.matePoint[i].y - offset, 32, 32);
		}

		// cnt advances only for gem kinds with a nonzero requirement, so the k-th required gem's
		// label uses matePoint[k], the same slot index as the icon loop above.
		int cnt = 0;

		for (int i = 0; i < 12; i++)
		{
			if (JewelState.material[index, i] == 0)
			{
				continue;
			}
			int locationX = x + (int)JewelState.matePoint[cnt].x + 35;
			int locationY = Screen.height - (y + (int)JewelState.matePoint[cnt].y) - 32 + offset;

			//作れない宝石の場合は、必要数を???で表示する
			if (makeFlag)
			{
				// A jewel that can be made shows held/needed, yellow when enough is held: 3 held
				// of 5 needed gives "3/5" in white.
				string str = GemState.getGemNum(i) + "/" + JewelState.material[index, i];
				//素材が完全にそろっている場合は、黄色表示、不足の場合は白表示
				if (JewelState.material[index, i] <= GemState.getGemNum(i))
				{
					drawLabel(str, locationX, locationY, yellow22text);
				}
				else
				{
					drawLabel(str, locationX, locationY, white22text);
				}
			}
			else
			{
				// A jewel that cannot be made hides the needed count behind "???".
				string str = GemState.getGemNum(i) + "/???";
				drawLabel(str, locationX, locationY, white22text);
			}
			cnt++;
		}

		if (!makeFlag)
		{
			// Not makeable hides both buttons. isMake shows the make button (tsukuruImage);
			// otherwise the same spot shows fusokuImage instead.
			JewelState.fusokuImage[index].gameObject.guiTexture.pixelInset =
				new Rect(10000, 10000, 132, 50);
			JewelState.tsukuruImage[index].gameObject.guiTexture.pixelInset =
				new Rect(10000, 10000, 132, 50);
		}
		else if (JewelState.isMake(index))
		{
			JewelState.fusokuImage[index].gameObject.guiTexture.pixelInset =
				new Rect(10000, 10000, 132, 50);
			JewelState.tsukuruImage[index].gameObject.guiTexture.pixelInset =
				new Rect(x + 320, y + 118, 132, 50);
		}
		else
		{
			JewelState.fusokuImage[index].gameObject.guiTexture.pixelInset =
				new Rect(x + 320, y + 118, 132, 50);
			JewelState.tsukuruImage[index].gameObject.guiTexture.pixelInset =
				new Rect(10000, 10000, 132, 50);
		}
	}
}
