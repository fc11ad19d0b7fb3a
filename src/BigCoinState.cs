/*
 * Holds one static flag, true at start, which ActionCoinBig reads and clears and CoinShake sets
 * again.
 */
using UnityEngine;

public static class BigCoinState {
	private static bool flag=true;

	public static bool isThrow(){
		return flag;
	}
	public static void setThrowOK(){
		flag=true;
	}
	public static void setThrowNG(){
		flag=false;
	}
}
