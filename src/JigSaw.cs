/*
 * Runs a piece-placing puzzle where pieces under the scene object "setUpObjects" pair by child
 * index with targets under "settledObjects". Tags hold each piece's state: "1" marks the piece in
 * play and "2" marks one already placed. Start sets no tags, so at least one piece must already be
 * tagged "1". When a "1" piece's collider bounds overlap its target's, the piece is hidden and its
 * target is shown with a sparkle and a punch scale. A random unplaced piece is then sent to
 * "pPos", and once every piece is placed the CompleteionCallBack message is sent.
 */
using UnityEngine;
using System.Collections;

public class JigSaw : MonoBehaviour {

	// Use this for initialization
	ArrayList settledObjects;
	ArrayList setUpObjects;

	public string CompleteionCallBack;

	int objCounter = 0;

	void Start()
	{
		settledObjects = new ArrayList ();
		setUpObjects = new ArrayList ();

		// The loop counts the children of "settledObjects", so "setUpObjects" needs at least as
		// many children in the same order.
		for (int i = 0; i < GameObject.Find ("settledObjects").transform.childCount; i++) {
			
			GameObject objSetUp = GameObject.Find ("setUpObjects").transform.GetChild (i).transform.gameObject;
			setUpObjects.Add (objSetUp);

			GameObject objSettled = GameObject.Find ("settledObjects").transform.GetChild (i).transform.gameObject;
			settledObjects.Add (objSettled);
		}

	}

	// Update is called once per frame
	void Update () {


		for (int i = 0; i < setUpObjects.Count; i++) {
			GameObject objSetUp = (GameObject)setUpObjects [i];
			GameObject objSettled = (GameObject)settledObjects [i];


			// Changing the tag to "2" below means each piece is counted once, even if its bounds
			// keep overlapping on later frames.
			if (objSetUp.GetComponent<Collider> ().bounds.Intersects (objSettled.GetComponent<Collider> ().bounds) && (objSetUp.tag.Equals ("1"))) {
				objSetUp.tag = "2";
				StartCoroutine (starsAnim(objSettled));
				objCounter++;


				objSetUp.GetComponent<Renderer> ().enabled = false;
				objSettled.GetComponent<Renderer> ().enabled = true;
				iTween.PunchScale (objSettled, iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 1f));
				objSetUp.SetActive (false);
				// objCounter reaching the list size means every piece is placed.
				if (objCounter != setUpObjects.Count) {
					postPieceAdjusting ();

				} else {
					
					if (CompleteionCallBack != null && !CompleteionCallBack.Equals(string.Empty)) {
						gameObject.SendMessage (CompleteionCallBack);
					}
				}

			}
		}


	}


	IEnumerator starsAnim(GameObject obj)
	{
		
		// The integer form of Random.Range excludes the upper bound, so objects SPARKLE1 to
		// SPARKLE4 must exist.
		GameObject.Find ("SPARKLE"+Random.Range(1,5)).GetComponent<AudioSource>().Play();
		GameObject.Find ("newStar").transform.position = obj.transform.position;
		GameObject.Find ("newStar").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("newStar").GetComponent<ParticleSystem> ().Stop ();

	
	}



	void postPieceAdjusting()
	{
		// Draws random indices until it finds a piece tagged neither "1" nor "2", recursing on
		// each miss. It is only called while objCounter is below the piece count.
		int randomNum = Random.Range (0, setUpObjects.Count);
		Debug.Log ("random piece is " + randomNum);
		GameObject obj = (GameObject)setUpObjects [randomNum];

		if (obj.tag!="1" && obj.tag!="2")
		{
			GameObject.Find ("thinkSound").GetComponent<AudioSource>().PlayDelayed(0.5f);
			obj.tag = "1";

			 iTween.MoveTo (obj, iTween.Hash ("x", GameObject.Find ("pPos").transform.position.x,"y",GameObject.Find ("pPos").transform.position.y, "time",1f,"easeType",iTween.EaseType.easeInOutBack));  
			iTween.RotateTo (obj ,iTween.Hash("z",900,"speed",220,"easeType",iTween.EaseType.linear));
		}
		else
		{
			postPieceAdjusting ();
		}


	}
}
