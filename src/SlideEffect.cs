/*
 * isSlideEffectDone is static and shared by every instance. slideEffect clears it, rotates the
 * object after half a second, and removes this component after time seconds. rotateDone sets the
 * flag back to true.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	public static bool isSlideEffectDone = true;
	IEnumerator slideEffect(float angle , float time,float speed,string axis)
	{
		isSlideEffectDone = false;
		yield return new WaitForSeconds (0.5f);


		 iTween.RotateTo (gameObject, iTween.Hash (axis, angle, "time", time,"speed",speed,"onComplete","rotateDone","onCompleteTarget",gameObject));
		yield return new WaitForSeconds (time);
		Destroy (gameObject.GetComponent<SlideEffect> ());
		
	}

	public static void rotateDone()
	{
		isSlideEffectDone = true;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
