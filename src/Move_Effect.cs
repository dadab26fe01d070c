/*
 * After waiting Delay seconds, tweens this object five units along world x with iTween, using the
 * inspector settings.
 */
using UnityEngine;
using System.Collections;

public class Move_Effect : MonoBehaviour {
	public float angle;
	public float Delay;
	public string angleAxis = string.Empty;
	public float time;
	public float speed;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	// Use this for initialization
	void Start () {
		StartCoroutine(moveEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator moveEffect(){
		yield return new WaitForSeconds(Delay);
		// The target x is taken once, from the position when the wait ends.
		iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.position.x+5f, "speed", speed,"time",time,"easeType" , easeType,"loopType",loopType));
	}
}
