/*
 * Keeps the object wandering between random points in the min/max box. Each 5-second linear move
 * ends with iTween calling changePositon, which starts the next move, so the chain runs until
 * iTween is stopped. StartAgainMovement begins a new chain.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {

	public float maxHeight;
	public float maxWidth;
	public float minHeight;
	public float minWidth;

	// Use this for initialization
	void Start () {

		// onCompleteTarget is this object, so iTween sends "changePositon" here. The string must
		// match the method name exactly.
		iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time", 5f,"onComplete","changePositon", "onCompleteTarget", this.gameObject,"easeType",iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {

	}

	void changePositon()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time", 5f,"onComplete","changePositon", "onCompleteTarget", this.gameObject,"easeType",iTween.EaseType.linear));
	}

	public float GetRandomNumber(float minimum, float maximum)
	{
		return Random.Range(minimum, maximum);
	}

	public void StartAgainMovement()
	{

		iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),
			"time", 5f,"onComplete","changePositon", "onCompleteTarget", this.gameObject,"easeType",iTween.EaseType.linear));
	}



}
