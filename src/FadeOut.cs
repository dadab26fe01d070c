using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class FadeOut : MonoBehaviour {


	public float time;
	public float alphaVal;

	private float counter;
	// Use this for initialization
	void Start () {

		StartCoroutine (fadeInFunction ());
	}



	// Update is called once per frame
	void Update () {

	}


	IEnumerator fadeInFunction()
	{
		yield return new WaitForSeconds (0.1f);
		// The counter advances every 0.1 second until it reaches time, and this loop never touches
		// the image.
		if (counter < time) {
			Debug.Log ("auya");
			counter = counter + 0.1f;
			StartCoroutine (fadeInFunction ());
		} 
	}

}
