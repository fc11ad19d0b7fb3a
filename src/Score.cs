using UnityEngine;

public class Score : MonoBehaviour {

	GameObject coin;
	private GameObject noCoin;

	int offset = 0;

	/*
	 * Fit Font
	 */
	private bool isFontSizeSmall;		// Flag has changed small size font

	private Font normalFont;			// Normal font
	public Font smallFont;				// Small font
	
	private Material normalFontMaterial;
	public Material smallFontMaterial;

	private int fontStartY;				// Start position of Y coordinate
	private int fontStartX = 63;		// Start position of X coordinate

	private int fontWidthSize = 12;		// Regular font size

	void Awake(){
		if(Screen.width <= 400){
			offset = 20;
			fontStartX = 47;
			fontStartY = 0;
		}
		normalFont = gameObject.guiText.font;
		normalFontMaterial = gameObject.guiText.material;

		noCoin = Util.getImage(1, Util.language() + "noCoin");
		coin = Util.getImage(-20, "coinOne");
		guiText.material.color = new Color(0.1f, 0, 0);
		fixFontSize(CoinState.get());	// Change fit font size
	}

	// Use this for initialization
	void Start () {
	
	}

	/*
	 * Fit font size
	 * Large font to small font
	 * Small font to large font
	 */
	private void fixFontSize(int coinCount){
		if(isFontSizeSmall == false){
			if(coinCount > 9999){
				isFontSizeSmall = true;
				guiText.font = smallFont;
				guiText.material = smallFontMaterial;
				guiText.material.color = new Color(0.1f, 0, 0);
				fontWidthSize = 9;
				fontStartY = -5;
			}
		}else{
			if(coinCount <= 9999){
				isFontSizeSmall = false;
				guiText.font = normalFont;
				guiText.material = normalFontMaterial;
				guiText.material.color = new Color(0.1f, 0, 0);
				fontWidthSize = 12;
				fontStartY = 0;
			}
		}
	}

	void Update () {
		if(Camera.main.animation.IsPlaying("Camera")){
			guiText.text = string.Empty;
			coin.gameObject.guiTexture.pixelInset = new Rect(-1000, -1000, 122, 122);
			return;
		}

		coin.gameObject.guiTexture.pixelInset = new Rect(0 - offset, Screen.height - 122 - offset, 122, 122);
		
		int coinCount = CoinState.get();
		fixFontSize(coinCount);

		string s  = coinCount + string.Empty;
		int x = fontStartX - (s.Length * fontWidthSize);

		guiText.pixelOffset = new Vector2(x, Screen.height - 39 - offset + fontStartY);
		guiText.text = s;

		if(coinCount == 0){	// No coins
			noCoin.gameObject.guiTexture.pixelInset = new Rect(80 - offset, Screen.height - 80 - 156 - offset, 270, 156);
		}else{
			noCoin.gameObject.guiTexture.pixelInset = new Rect(-10000, -10000, 270, 156);
		}
	}
}
