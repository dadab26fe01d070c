/*
 * Fades a UI Image from full opacity each time the object is enabled. One coroutine restarts
 * itself and lowers alpha every 0.1 seconds. A second coroutine disables this component after time
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class FadeIn : MonoBehaviour {

	public float time;
	public float alphaVal;

	private float counter;
	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
		counter = 0;
		GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		StartCoroutine (fadeInFunction ());
		StartCoroutine (onCompleteFade ());
	}


	// Update is called once per frame
	void Update () {
		
	}


	IEnumerator fadeInFunction()
	{
		yield return new WaitForSeconds (0.1f);
		if (counter < time) {
			Debug.Log ("auya");
			counter = counter + 0.1f;
			// Each step removes alphaVal/time*0.1. Example: alphaVal 1 and time 2 drop alpha by
			// 0.05 per step, reaching about 0 after roughly 20 steps.
			GetComponent<Image>().color=new Color(1f, 1f, 1f, GetComponent<Image>().color.a -(alphaVal / time)*0.1f);
			StartCoroutine (fadeInFunction ());
		} 
	}
	IEnumerator onCompleteFade()
	{
		yield return new WaitForSeconds (time);
		gameObject.GetComponent<FadeIn> ().enabled = false;

	}
}
