/*
 * Static coin wallet for the game: it keeps the persisted coin total, refills it over time up to
 * 50, and limits how fast coins can be thrown. Throw pacing uses allowMaxNum slots, each stamped
 * with the FPSState counter when used; a slot is free again once more than allowSpanms counter
 * units have passed. setAllowCoinNum must run regularly, since it recounts free slots and grants
 * time-based refills. init must run before any other call, because it creates the slot array.
 */
using UnityEngine;
using System.Globalization;

public static class CoinState {

	/// <summary>
	/// Number of throw slots, which is the most coins that can be thrown inside one cooldown
	/// window.
	/// </summary>
	public static int allowMaxNum = 4;
	
	/// <summary>
	/// Cooldown per slot, measured in FPSState counter units.
	/// </summary>
	private static double allowSpanms = 230;
	
	
	private static int coinAllowNum;
	/// <summary>
	/// Counter value at each slot's last throw.
	/// </summary>
	private static double[] coinInsertCounter;
	
	//30秒に1コインアップ
	private static double coinUpSpanms = 30000; //30秒
	private static double coinUpOfflineSpanms = 300000; //5分
	private static System.DateTime coinUpDate;
	
	/// <summary>
	/// Also the refill ceiling: timed refills never raise the total above 50.
	/// </summary>
	private static int coinNum = 50;
	
	public static void init(){
		coinInsertCounter = new double[allowMaxNum];
		for(int i=0; i<allowMaxNum;i++){
			// A stamp of -1000 makes every slot free from the start, because the counter minus
			// -1000 is already above 230.
			coinInsertCounter[i] = -1000;
		}
		coinAllowNum = allowMaxNum;
		// Keys carry the Property.SaveVersion() prefix, so each save version keeps its own total.
		coinNum = PlayerPrefs.GetInt( Property.SaveVersion() + "coinNum", coinNum);
		string dateStr = PlayerPrefs.GetString( Property.SaveVersion() + "coinUpDate", System.DateTime.Now.ToString(CultureInfo.InvariantCulture) );
		//言語設定に依らない形で読む。前の形は端末の言語で読み、読めなければ今とする
		if(!System.DateTime.TryParse(dateStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out coinUpDate) && !System.DateTime.TryParse(dateStr, out coinUpDate)){
			coinUpDate = System.DateTime.Now;
		}
		LvState.init();
	}
	
	/// <summary>
	/// A slot freed under the old cooldown but not under the new one is pushed back by newAllow+10
	/// so it stays free. Example: old 230, new 500, slot span 300: stamp -= 510, span becomes 810
	/// &gt; 500.
	/// </summary>
	public static void setAllowSpanms(int newAllow){
		double nowCounter = FPSState.getCounter();
		for(int i=0; i<allowMaxNum; i++){
			var span = nowCounter - coinInsertCounter[i];
			if(span > allowSpanms && span <= newAllow){//待ってる間入れられたら
				coinInsertCounter[i] -= newAllow+10;
			}
		}
		allowSpanms = newAllow;
	}
	
	public static void reset(){
		coinNum = 50;
		saveCoinNum();
	}
	private static void saveCoinNum(){
		PlayerPrefs.SetInt(Property.SaveVersion() + "coinNum", coinNum);
	}
	
	public static void setAllowCoinNum(){
		int allowNum = 0;
		double nowCounter = FPSState.getCounter();
		for( int i = 0; i<allowMaxNum; i++ ){
			var span = nowCounter - coinInsertCounter[i];
			if(span > allowSpanms){
				allowNum++;
			}
		}
		// Free slots are capped by the coins owned, so the thrower can never spend more than
		// coinNum.
		if(coinNum < allowNum){
			coinAllowNum = coinNum;
		}else{
			coinAllowNum = allowNum;
		}
		
		var spanms = (System.DateTime.Now - coinUpDate);
		// Each full 5 minutes since the last refill adds one coin, so 12 minutes gives
		// 720000/300000 = 2.4, which becomes 2 coins. Under 5 minutes, 30 seconds adds one.
		double upNum = spanms.TotalMilliseconds / coinUpOfflineSpanms;
		
		if(upNum >= 1){
			coinUp((int)upNum);
		}else if(spanms.TotalMilliseconds > coinUpSpanms){
			coinUp(1);
		}
	}
	
	private static void coinUp(int num){
			coinUpDate = System.DateTime.Now;
			PlayerPrefs.SetString(Property.SaveVersion() + "coinUpDate", coinUpDate.ToString(CultureInfo.InvariantCulture));
			// The refill time is reset even when no coin is added, so the timer restarts at 50
			// coins.
			if(coinNum < 50){
				coinNum += num;
				if(coinNum > 50){
					coinNum = 50;
				}
			}
			saveCoinNum();
	}
	
	public static string getCoinUpSec(){
		if(coinNum >= 50){
			return string.Empty;
		}

		var spanms = (System.DateTime.Now - coinUpDate);
		// Example: 12.5 s elapsed gives (30000-12500)/1000 = 17.5, cast to 17, shown as "18".
		int sec = (int) ((coinUpSpanms - spanms.TotalMilliseconds)/1000);
		return ""+(sec+1);
	}
	
	public static int getAllowCoinNum(){
		return coinAllowNum;
	}
	
	public static bool hasAllowCoin(){
		if(coinAllowNum == 0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Claims the first free slot by stamping it with the current counter. It returns false only
	/// when the cached count is zero.
	/// </summary>
	public static bool subAllowCoin(){
		if(!hasAllowCoin()){
			return false;
		}
		double nowCounter = FPSState.getCounter();
		for( int i = 0; i<allowMaxNum; i++ ){
			var span = nowCounter - coinInsertCounter[i];
			if(span > allowSpanms){ //投げれるコイン
				coinInsertCounter[i] = nowCounter;
				coinAllowNum--;
				break;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Capped at 999999. Unlike buy, it also advances LvState.
	/// </summary>
	public static void add(int i){
		coinNum += i;
		if(coinNum > 999999){
			coinNum = 999999;
		}
		LvState.addNowPoint();
		saveCoinNum();
	}
			
	public static void sub(){
		coinNum--;
		if(coinNum < 0){
			coinNum = 0;
		}
		saveCoinNum();
	}
	
	/// <summary>
	/// True only at exactly zero, and sub keeps the total from going below zero.
	/// </summary>
	public static bool isEnd(){
		if(coinNum == 0) return true;
		return false;
	}
	
	public static int get(){
		return coinNum;
	}
	
	public static void buy(int n){
		coinNum += n;
		if(coinNum > 999999){
			coinNum = 999999;
		}
		saveCoinNum();
	}
}
