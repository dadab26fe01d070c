/*
 * Animates the object toward MOveTo and rotates it on x toward rotation over time. It then stops
 * all tweens, snaps the x rotation to 0 in 0.1 s and punch-scales the object.
 */
using UnityEngine;
using System.Collections;

public class TitleEffect : MonoBehaviour {

	// Use this for initialization

	public Vector2 MOveTo;
	public float time;
	public float rotation;
	public float rotation_speed;
	void Start () {
		StartCoroutine  (RotateAndMove ());

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator RotateAndMove()
	{
		// A zero component leaves that axis out of the move, so an exact target of 0 can't be
		// reached. If both components are zero, no move starts.
		if (MOveTo.x != 0 && MOveTo.y ==0) {
			Debug.Log ("hahah");
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", MOveTo.x, "time",time,"easeType",iTween.EaseType.linear));
		} 
		else if(MOveTo.y!=0 && MOveTo.x==0)
		{
			Debug.Log ("hahah");
			iTween.MoveTo (this.gameObject, iTween.Hash ("y",MOveTo.y,"time",time,"easeType",iTween.EaseType.linear));
		}
		else if(MOveTo.x!=0 && MOveTo.y!=0 )
		{
			Debug.Log ("hahah");
			iTween.MoveTo (this.gameObject, iTween.Hash ("x",MOveTo.x,"y", MOveTo.y,"time",time,"easeType",iTween.EaseType.linear));
		}
		iTween.RotateTo (this.gameObject, iTween.Hash ("x", rotation, "speed", rotation_speed, "time", time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (time);
		// Cancels every tween on this object, including any still running, before the reset tweens
		// are added.
		iTween.Stop (this.gameObject);
		iTween.RotateTo (this.gameObject, iTween.Hash ("x",0, "speed", rotation_speed, "time", 0.1,"easeType",iTween.EaseType.linear));
		iTween.PunchScale (gameObject, iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.5));

	}

}
