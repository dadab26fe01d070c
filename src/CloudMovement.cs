/*
 * Tweens the object with iTween linearly from its current x to x = 6 over time seconds, restarting
 * from the start each loop.
 */
using UnityEngine;
using System.Collections;

public class CloudMovement : MonoBehaviour {
    public float time;

	// Use this for initialization
	void Start () {
        iTween.MoveTo(gameObject, iTween.Hash("x", 6f, "easeType", iTween.EaseType.linear, "time", time, "looptype", iTween.LoopType.loop));

    }

	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// moveLeft and moveRight start each other after every move, going between x = -6 and x = 5.
    /// </summary>
    IEnumerator moveLeft()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", -6f, "easeType", iTween.EaseType.linear, "time", time));
        yield return new WaitForSeconds(time);
        StartCoroutine(moveRight());
    }

    IEnumerator moveRight()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 5f, "easeType", iTween.EaseType.linear, "time", time));
        yield return new WaitForSeconds(time);
        StartCoroutine(moveLeft());
    }
}
