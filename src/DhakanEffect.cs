/*
 * Rotates the object with iTween on start, using the axis key in rotationAlong, angle, speed, time
 * and delay. After time plus delay it sends postActionName to targetObject, if both are set.
 */
using UnityEngine;
using System.Collections;

public class DhakanEffect : MonoBehaviour {

	public string rotationAlong;
	public float angle, speed, time;
	public GameObject targetObject;
	public string postActionName;
	public float delay;

	// Use this for initialization
	void Start () {

		iTween.RotateTo(gameObject,iTween.Hash(rotationAlong,angle,"speed",speed,"time",time,"easeType",iTween.EaseType.easeOutBack,"delay",delay));
		StartCoroutine(postActionCall());


	}
	
	// Update is called once per frame
	void Update () {


	}





	IEnumerator postActionCall()
	{
		yield return new WaitForSeconds(time+delay);
		if(targetObject!=null && postActionName!=string.Empty)
		{
			targetObject.SendMessage(postActionName);
		}
	}

}
