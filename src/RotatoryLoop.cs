/*
 * After Delay seconds, starts an iTween rotation to angle on the angleAxis key, using the ease and
 * loop types set in the inspector.
 */
using UnityEngine;
using System.Collections;

public class RotatoryLoop : MonoBehaviour {

	// Use this for initialization

	public float angle,time,speed;
	public float Delay = 0;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	public string angleAxis = string.Empty;
	void Start () {

		StartCoroutine (rotationEffect());
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Schedules another delayed RotateTo without stopping any rotation already running.
	/// </summary>
	public void StartAgainRotation()
	{
		StartCoroutine (rotationEffect());
	}

	IEnumerator rotationEffect()
	{
		yield return new WaitForSeconds (Delay);
		iTween.RotateTo (gameObject, iTween.Hash (angleAxis, angle,"speed",speed, "time", time,"easeType",easeType,"loopType",loopType));


	}
}
