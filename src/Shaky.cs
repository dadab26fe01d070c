/*
 * Starts a looping iTween shake along x, y or both, depending on which of shakyX and shakyY is
 * positive. If neither is positive, nothing shakes.
 */
using UnityEngine;

public class Shaky : MonoBehaviour {

	// Use this for initialization
	public float shakyX,shakyY,time;
	void Start () {

		if (shakyX > 0 && shakyY <= 0) {
			iTween.ShakePosition (gameObject, iTween.Hash ("x", shakyX, "loopType", iTween.LoopType.loop, "time", time));
		} else if (shakyY > 0 && shakyX <= 0) {
			iTween.ShakePosition (gameObject, iTween.Hash ("y", shakyY, "loopType", iTween.LoopType.loop, "time", time));
		} else if (shakyX > 0 && shakyY > 0) {
			iTween.ShakePosition (gameObject, iTween.Hash ("x", shakyX, "y",shakyY, "loopType", iTween.LoopType.loop, "time", time));
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
