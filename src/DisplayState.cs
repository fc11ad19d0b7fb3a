/*
 * Shared static UI state: the current screen id, a selected jewel, and flags that Spawner reads.
 * Static values last across scene loads, so the touch hint and camera intro run once per session.
 */
using UnityEngine;

public static class DisplayState{
	
	public static int MAIN = 0;
	public const int ORE = 1;
	public static int DAI1 = 2;
	public static int DAI2 = 3;
	public static int BLANK = 4;
	public static int HELP = 5;
	public static int SHOP = 6;
		
	/// <summary>
	/// Starts on MAIN, the only state in which Spawner accepts throws.
	/// </summary>
	private static int state = MAIN;
	private static int jewel = 0;
	
	private static bool make = false;
	/// <summary>
	/// Becomes true after the first successful throw, which hides the touch hint images.
	/// </summary>
	private static bool touch = false;
	
	private static bool anime = false;
	
	public static bool getMake(){
		return make;
	}
	
	public static void setMake(bool s){
		make = s;
	}
	
	public static int getState(){
		return state;
	}
	
	public static void setState(int s){
		state = s;
	}
	
	public static void setJewel(int s){
		jewel = s;
	}
	
	public static int getJewel(){
		return jewel;
	}
	
	public static bool getTouch(){
		return touch;
	}
	public static void setTouch(bool b){
		touch = b;
	}
	
	public static bool getAnime(){
		return anime;
	}
	public static void setAnime(bool b){
		anime = b;
	}
}
