/*
 * Moves the object between random points inside a fixed box, 5 seconds per leg. At the end of each
 * leg iTween calls changePositon, which turns the object 90 degrees about z and starts the next
 * leg.
 */
using UnityEngine;

public class insectsMovement : MonoBehaviour {

	public float GetRandomNumber(float minimum, float maximum)
	{
		return Random.Range(minimum, maximum);
	}

	/// <summary>
	/// These bounds are static, so every instance shares them. They lie symmetrically around the
	/// origin.
	/// </summary>
	public static float maxHeight = 3.858404f;
	public static float maxWidth = 2.386831f;
	public static float minHeight = -3.858404f;
	public static float minWidth = -2.386831f;
	// Use this for initialization
	void Start () {

		iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time", 5f,"onComplete","changePositon", "onCompleteTarget", this.gameObject,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void changePositon()
	{
		 
		gameObject.transform.Rotate (new Vector3 (0f,0f,90f));
		iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time", 5f,"onComplete","changePositon", "onCompleteTarget", this.gameObject,"easeType",iTween.EaseType.linear));
	}
}
