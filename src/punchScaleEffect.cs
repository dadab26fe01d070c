/*
 * Starts a looping ping-pong punch scale on x, y or both, depending on which of scaleX and scaleY
 * is positive. With the defaults, both axes punch by 0.3 over 1.5 s.
 */
using UnityEngine;

public class punchScaleEffect : MonoBehaviour {

	// Use this for initialization
	public float scaleX=0.3f,scaleY=0.3f,time=1.5f;
	void Start () {

		// If neither value is positive, no punch starts.
		if(scaleX >0 && scaleY <=0)
		{
			iTween.PunchScale (gameObject, iTween.Hash ("x", scaleX, "easeType",iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));
		}

		else if(scaleY >0 && scaleX <=0)
		{
			iTween.PunchScale (gameObject, iTween.Hash ("y", scaleY,  "easeType",iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));
		}
		else if(scaleY >0 && scaleX >0)
		{
			iTween.PunchScale (gameObject, iTween.Hash ("x", scaleX,"y", scaleY,  "easeType",iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
