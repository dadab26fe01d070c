/*
 * Repeats a fall forever: moves linearly to (finalx, finaly) over time, then snaps back to
 * (initialx, initialy) and starts again.
 */
using UnityEngine;
using System.Collections;

public class dropFallingEffect : MonoBehaviour {

	// Use this for initialization
	bool twist = false;
	public float finalx,finaly;
	public float initialx,initialy;
	public float time;


	float newPosX , newPosY;
	void Start()
	{
		moveToFinal ();
	}

	void moveToFinal()
	{

		iTween.MoveTo(gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType",iTween.EaseType.linear));
		StartCoroutine (reposition ());
	}
	IEnumerator reposition()
	{
		yield return new WaitForSeconds (time);
		// Assigning a Vector2 sets z to 0.
		gameObject.transform.position = new Vector2 (initialx,initialy);
		moveToFinal ();
	}
	void Update () {
		
	}

}
