/*
 * Static helpers that map positions from a 480×800 layout to the current screen, run a ping-pong
 * scale and read the back key. The unlock_ methods write false to groups of saved item keys
 * through PlayerPrefsX, and unlock_All runs every group in turn. getX/percX and getY/percY compute
 * the same values.
 */
using UnityEngine;

public class Utils  {
	
	public static float getX(float valX)
	{
		// Example: valX 240 is 50 percent of 480, so on a 1080-wide screen it returns 540.
		float perX = (valX / 480) * 100;

		return (perX/100 * Screen.width);
	}

	public static float getY(float valY)
	{
		// Example: valY 400 on a screen 1920 pixels tall returns 960.
		float perY = (valY / 800) * 100;
		return (perY/100 * Screen.height);
	}
	/// <summary>
	/// Unlike the other members this is an instance method, so it needs a Utils object. It is true
	/// only on the frame Escape goes down.
	/// </summary>
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		float perX = (valX/480) * 100;
		return (perX/100 * Screen.width);
	}

	public static float percY(float valY)
	{
		float perY = (valY/800) * 100;
		return (perY/100 * Screen.height);
	}



	/// <summary>
	/// Because of pingPong, the scale swings between its current value and the given one, pTime
	/// seconds each way, until stopped.
	/// </summary>
	public static void ZoomInOutModifier(GameObject pGameObject , float pTime,  float pScaleValueX ,float pScaleValueY , float pScaleValueZ )
	{
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", pScaleValueX, "y", pScaleValueY,"z", pScaleValueZ, "time", pTime,"loopType",iTween.LoopType.pingPong));

	}


	/// <summary>
	/// Sets each of the listed cupcake keys to false; numbers 4 and 6 are not among them. What
	/// false means is decided where the keys are read.
	/// </summary>
	public static void unlockAll_Cakes()
	{

		PlayerPrefsX.SetBool ("_1cupcake", false);
		PlayerPrefsX.SetBool ("_2cupcake", false);
		PlayerPrefsX.SetBool ("_3cupcake", false);
		PlayerPrefsX.SetBool ("_5cupcake", false);
		PlayerPrefsX.SetBool ("_7cupcake", false);
		PlayerPrefsX.SetBool ("_8cupcake", false);
		PlayerPrefsX.SetBool ("_9cupcake", false);


	}
		

	public static void unlock_breadsticks_cola_Shake()
	{
		PlayerPrefsX.SetBool ("breadsticks", false);
		PlayerPrefsX.SetBool ("cola", false);
		PlayerPrefsX.SetBool ("strawberryshake", false);
		PlayerPrefsX.SetBool ("strawberryshake2", false);


	
	}
	public static void unlock_cake_candy_cookie()
	{
		
		PlayerPrefsX.SetBool ("cake", false);
		PlayerPrefsX.SetBool ("candy", false);
		PlayerPrefsX.SetBool ("cookie", false);
	
	}
		
	public static void unlock_pancake_pasta_applepie()
	{
		
		PlayerPrefsX.SetBool ("pancake", false);
		PlayerPrefsX.SetBool ("pasta", false);
		PlayerPrefsX.SetBool ("applepie", false);


	}

	public static void unlock_omelete_jamslice_waffles()
	{
		
		PlayerPrefsX.SetBool ("omelete", false);
		PlayerPrefsX.SetBool ("jamslice", false);
		PlayerPrefsX.SetBool ("waffles", false);

	}

	public static void unlock_egg_lasagne_sub()
	{
		
		PlayerPrefsX.SetBool ("egg", false);
		PlayerPrefsX.SetBool ("lasagne", false);
		PlayerPrefsX.SetBool ("sub", false);


	}
	public static void unlock_All()
	{
		
		unlockAll_Cakes();
		unlock_breadsticks_cola_Shake();
		unlock_cake_candy_cookie();
		unlock_pancake_pasta_applepie();
		unlock_omelete_jamslice_waffles();
		unlock_egg_lasagne_sub();
		
	}



}
