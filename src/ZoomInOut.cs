/*
 * Loops a squash and stretch: two coroutines start each other, alternately scaling to (1+x, 1-y)
 * and (1-x, 1+y) over time seconds.
 */
using UnityEngine;
using System.Collections;

public class ZoomInOut : MonoBehaviour {

	// Use this for initialization
	public float x , y , time;
	void Start () {

		StartCoroutine (squash ());
	}
		
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator squash()
	{
		// Example: with x and y at 0.1, the scale swings between 1.1×0.9 and 0.9×1.1. z is not
		// touched.
		iTween.ScaleTo (gameObject , iTween.Hash ("x",1+x, "y",1-y, "time", time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (time);
		StartCoroutine (stretch ());
	}

	IEnumerator stretch()
	{
		iTween.ScaleTo (gameObject , iTween.Hash ("x",1-x, "y",1+y, "time", time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (time);
		StartCoroutine (squash ());
	}
}
