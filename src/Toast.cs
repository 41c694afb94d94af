/*
 * Passes a message and a duration to a new Java object of the named class; works only on Android.
 */
using UnityEngine;

public class Toast
{
	public static int LENGTH_SHORT = 0;
	public static int LENGTH_LONG = 1;

	public Toast() {	
	}

	public static void showText(string message, int duration){
		new AndroidJavaObject("admob.admob",new object[] {message, duration});		
	}
}
