/*
 * Optionally turns the object rotate degrees about z, then runs an iTween move by x and/or y from
 * its start position. The move uses the inspector's ease and loop types. Only positive offsets
 * count, so if neither is positive nothing moves.
 */
using UnityEngine;

public class moveIndication : MonoBehaviour {

	// Use this for initialization
	public float x , y,rotate,time;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	void Start () {

		if(rotate>0)
		{
		gameObject.transform.Rotate (new Vector3 (0f, 0f, rotate));
		}
		if(x>0 && y<=0)
		{
			// Example: starting at x 1 with x set to 0.5, the object moves to 1.5.
			iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.position.x + x, "time", time,"loopType",loopType,"easeType",easeType));
		}
		else if(y>0 && x<=0)
		{
			iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.position.y + y, "time", time,"loopType",loopType,"easeType",easeType));
		}
		else if(x>0 && y>0)
		{
			iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.position.x +x,"y", gameObject.transform.position.y + y, "time", time,"loopType",loopType,"easeType",easeType));
		}
	
	}

	// Update is called once per frame
	void Update () {
		
	}
}
