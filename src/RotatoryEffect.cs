/*
 * After Delay seconds, rotates the object to angle on the angleAxis key over time, then rotates it
 * back to 0 on the same axis.
 */
using UnityEngine;
using System.Collections;

public class RotatoryEffect : MonoBehaviour {


	public float angle,time,speed;
	public float Delay = 0;
	public string angleAxis = string.Empty;
	// Use this for initialization
	void Start () {

		 
		StartCoroutine (rotationEffect());
	}





	IEnumerator rotationEffect()
	{
		yield return new WaitForSeconds (Delay);

			iTween.RotateTo (gameObject, iTween.Hash (angleAxis, angle,"speed",speed, "time", time,"easeType",iTween.EaseType.linear));

		// Example: with Delay 1 and time 2, the rotation starts at 1 s, ends at 3 s, and the
		// return starts at 4 s.
		yield return new WaitForSeconds (time+Delay);
		iTween.RotateTo (gameObject, iTween.Hash (angleAxis, 0,"speed",speed, "time", time,"easeType",iTween.EaseType.linear));


	}
	// Update is called once per frame
	void Update () {
		
	}
}
