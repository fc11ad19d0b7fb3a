using UnityEngine;

public class RemoverOK : MonoBehaviour {

	public Transform ExplosionSound;	// Sound of coin explosion

	public Transform plusOneImage;		// Image of coin plus one
	public Transform plusTwoImage;		// Image of coin plus two
	public Transform plusFiveImage;		// Image of coin plus five

	public Transform conti3Image;		// Image of continued three magnification

	public Transform lvUpImage;			// Image of LvUp

	public Transform gemGetImage0;		// Image of Gem re.element 
	public Transform gemGetImage1;		// Image of Gem fe.element
	public Transform gemGetImage2;
	public Transform gemGetImage3;
	public Transform gemGetImage4;
	public Transform gemGetImage5;
	public Transform gemGetImage6;
	public Transform gemGetImage7;
	public Transform gemGetImage8;
	public Transform gemGetImage9;
	public Transform gemGetImage10;
	public Transform gemGetImage11;

	public Transform actionCoin4;		// Image of Action Coin 4
	public Transform actionCoinCh;		// Image of Action Coin Fever
	public Transform actionCoinBig;		// Image of Action Coin Bad
	public Transform actionWall;		// Image of Action Wall
	public Transform actionLong;		// Image of Action Long

	private System.DateTime oldCoinTime;	// old data and time of get coin
	private double continuationSpanms = 700;// msec measure of continued time
	private int continuation;				// Continued number

	private int addCoinNum;			// Plus coin number ( Launsh only)
	private int boughtCoinNum;			// Plus coin number ( From Store )

	private System.DateTime coinAddDate;		// Date of plus coin
	private System.DateTime coinBoughtDate;		// Date of Bought coin

	public void BuyCoins(int n){
		boughtCoinNum += n;
		PlayerPrefs.SetInt("boughtCoinNum", boughtCoinNum);
	    PlayerPrefs.Save();
	}

	/*
	 * Proccess on collision
	 */
	private void OnTriggerEnter(Collider other){
		switch(other.gameObject.tag){
		case "coin":
		case "coinLong":
			addCoinNum += (int)(other.transform.localScale.y / 0.7f);	// Calc coin score, addition to all
			break;
		case "coinSilver":
			Instantiate(ExplosionSound, transform.position, Quaternion.identity);
			CoinState.add(2);
			Instantiate(plusTwoImage);
			Instantiate(actionCoinCh);
			break;
		case "coinBig":
			Instantiate(ExplosionSound, transform.position, Quaternion.identity);
			CoinState.add(5);
			Instantiate(plusFiveImage);
			Instantiate(actionCoin4);
			break;
		case "coinGreen":
			addCoinNum += 1;
			Instantiate(actionWall);
			break;
		case "coinBlue":
			addCoinNum += 1;
			Instantiate(actionLong);
			break;
		case "coinRed":
			addCoinNum += 1;
			Instantiate(actionCoinBig);
			break;
		case "gem00":
			GemState.addGemNum(0, 1);
			Instantiate(gemGetImage0);
			break;
		case "gem01":
			GemState.addGemNum(1, 1);
			Instantiate(gemGetImage1);
			break;
		case "gem02":
			GemState.addGemNum(2, 1);
			Instantiate(gemGetImage2);
			break;
		case "gem03":
			GemState.addGemNum(3, 1);
			Instantiate(gemGetImage3);
			break;
		case "gem04":
			GemState.addGemNum(4, 1);
			Instantiate(gemGetImage4);
			break;
		case "gem05":
			GemState.addGemNum(5, 1);
			Instantiate(gemGetImage5);
			break;
		case "gem06":
			GemState.addGemNum(6, 1);
			Instantiate(gemGetImage6);
			break;
		case "gem07":
			GemState.addGemNum(7, 1);
			Instantiate(gemGetImage7);
			break;
		case "gem08":
			GemState.addGemNum(8, 1);
			Instantiate(gemGetImage8);
			break;
		case "gem09":
			GemState.addGemNum(9, 1);
			Instantiate(gemGetImage9);
			break;
		case "gem10":
			GemState.addGemNum(10, 1);
			Instantiate(gemGetImage10);
			break;
		case "gem11":
			GemState.addGemNum(11, 1);
			Instantiate(gemGetImage11);
			break;
		default:
			return;	// Ignore
		}
		other.gameObject.tag = "fall"; // Coin fall (through script)

		/*
		 * Odoroki coin! Action!
		 */
		System.TimeSpan ts = System.DateTime.Now - oldCoinTime; // Measure time from old drop
		if(ts.TotalMilliseconds < continuationSpanms){	// Continued?
			continuation ++;				// Addition continued numner
		}else{
			continuation = 1;				// Initalized
		}
		oldCoinTime = System.DateTime.Now;	// Update date and time
		if(continuation == 3){									// 3continued!?
			continuation = 0;									// Reset continued number
			Instantiate(conti3Image);							// Show action animation
		}
	}


	// Use this for initialization
	void Start () {
		oldCoinTime = System.DateTime.Now.AddSeconds(-100);	// 100 seconds ago measure
		continuation = 0;	// Initalized now
		coinAddDate = System.DateTime.Now;
		coinBoughtDate = System.DateTime.Now;

		boughtCoinNum = PlayerPrefs.GetInt("boughtCoinNum", 0);
	}
	
	// Update is called once per frame
	void Update () {

		if(addCoinNum > 0){			// Append coins in launch
			if((System.DateTime.Now - coinAddDate).TotalMilliseconds > 150){// Wait!
				addCoinNum--;		// Decrement	

				CoinState.add(1);	// Add
				Instantiate(plusOneImage);	// Show "plus 1" image
				Instantiate(ExplosionSound);// Show explosion sound
				coinAddDate = System.DateTime.Now;
			}
		}

		if(boughtCoinNum > 0 && !Camera.main.animation.IsPlaying("Camera")){			// Append bought coins 
			if((System.DateTime.Now - coinBoughtDate).TotalMilliseconds > 150){// Wait!
				boughtCoinNum--;		// Decrement	

				CoinState.buy(1);	// Buy
				Instantiate(plusOneImage);	// Show "plus 1" image
				Instantiate(ExplosionSound);// Show explosion sound
				coinBoughtDate = System.DateTime.Now;
				PlayerPrefs.SetInt("boughtCoinNum", boughtCoinNum);
			}
		}

		/*
		 * Lv up!
		 */
		if(LvState.getLvupFlag()){		// Level up!? 
			Instantiate(lvUpImage);		// Animation "Lv up!"
		}
	}
}
