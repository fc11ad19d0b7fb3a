/*
 * Holds a counter, raised by countUp, that CoinState uses to time slot cooldowns.
 */
using UnityEngine;

public static class FPSState{
	
	private static double counter;
	public static int fps = 0;
	
	public static double getCounter(){
		return counter;
	}
	
	public static void countUp(){
		counter++;
	}
}
