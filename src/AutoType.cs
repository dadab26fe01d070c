/*
 * Types story messages one letter at a time into this object's Text, playing the clip on "sb"+i
 * and lowering the "storyBg" volume while it types. When a message ends, or when onSkip is
 * pressed, Update fades "Image"+i out and "Image"+(i+1) in, and i advances. postMessageRead then
 * picks message2 to message5 by the new i and starts typing again. After the fifth message it
 * loads scene index 2. The coroutines share i, skipPressed, fadeStart and the two image fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class AutoType : MonoBehaviour {

	public float letterPause = 0.2f;
	public AudioClip sound;

	public string message;
	public string message2;
	public string message3;
	public string message4;
	public string message5;

	/// <summary>
	/// The 1-based number of the current message, used in the "sb", "Image" and message names. It
	/// goes from 1 to 5, and a value of 6 ends the story.
	/// </summary>
	int i=1;

	// Use this for initialization
	void Start () {
		GetComponent<Text> ().text = string.Empty;
		StartCoroutine (TypeText ());
	}

	IEnumerator TypeText () {

		GameObject.Find ("storyBg").GetComponent<AudioSource> ().volume = 0.25F;
		GameObject.Find ("sb"+i).GetComponent<AudioSource> ().Play ();

		foreach (char letter in message.ToCharArray()) {
			if (skipPressed) {
				break;
			}
			gameObject.GetComponent<Text>().text += letter;
			yield return new WaitForSeconds (letterPause);
		}
		// Holds the finished text on screen for 2.5 s before fading.
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("storyBg").GetComponent<AudioSource> ().volume = 1F;
		if (!skipPressed) {
			fadeStart = true;
			gameObject.GetComponent<Text>().text = string.Empty;
			obj1 = GameObject.Find ("Image"+i);
			obj2 = GameObject.Find ("Image"+(i+1));

			i++;
			StartCoroutine (postMessageRead ());
			Debug.Log ("letter typing completed");
		}
	}

	bool skipPressed = false;

	/// <summary>
	/// Runs after i has been incremented. For example, after message 1 ends, i is 2, message
	/// becomes message2, and typing restarts. When i reaches 6, no branch matches and scene 2
	/// loads.
	/// </summary>
	IEnumerator postMessageRead() {
		if (i == 2) {
			message = message2;
		}
		if (i == 3) {
			message = message3;
		}
		if (i == 4) {
			message = message4;
		}
		if (i == 5) {
			message = message5;
		}

		yield return new WaitForSeconds (0.1f);
		if (i <= 5) {
			gameObject.GetComponent<Text> ().text = string.Empty;
			skipPressed = false;
			StartCoroutine (TypeText ());
		} else {
			Application.LoadLevel (2);
		}
	}

	public GameObject skip;
	public void onSkip() {
		// The skipped message's TypeText must not go on to start another message.
		StopAllCoroutines ();
		GameObject.Find ("storyBg").GetComponent<AudioSource> ().volume = 1F;

		if (GameObject.Find ("sb" + i).GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("sb" + i).GetComponent<AudioSource> ().Stop ();
		} else if (i > 1) {
			// i may already be advanced at this point, so the clip still playing can be the
			// previous one; the first message has none before it.
			GameObject.Find ("sb" + (i-1)).GetComponent<AudioSource> ().Stop ();
		}

		// onSkip does its own fade and increment here, so the skipped message does not repeat.
		skipPressed = true;
		skip.SetActive (false);

		gameObject.GetComponent<Text>().text = string.Empty;
		fadeStart = true;

		obj1 = GameObject.Find ("Image"+i);
		obj2 = GameObject.Find ("Image"+(i+1));
		i++;
		StartCoroutine (onWait ());
	}

	/// <summary>
	/// Mirrors the 2.5 s pause of the normal path. The skip button stays hidden once i is 5, which
	/// is the last message.
	/// </summary>
	IEnumerator onWait() {
		yield return new WaitForSeconds (2.5f);
		StartCoroutine (postMessageRead ());

		if (i != 5) {
			skip.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
		// Alpha changes by 0.032 per frame, so a fade from 0 to 1 takes 32 frames (31 × 0.032 =
		// 0.992). The fade stops only when obj2 reaches alpha 1.
		if (fadeStart) {

			if (obj1 != null) {
				// The colour is rebuilt as white, so only alpha carries over.
				obj1.GetComponent<Image> ().color = new Color (1, 1, 1, obj1.GetComponent<Image> ().color.a - (0.128f/4));
			}
			if (obj2 != null) {
				obj2.GetComponent<Image> ().color = new Color (1, 1, 1, obj2.GetComponent<Image> ().color.a + (0.128f/4));

				if (obj2.GetComponent<Image> ().color.a >= 1) {
					fadeStart = false;
				}
			}
		}
	}

	bool fadeStart = false;
	public GameObject obj1;
	public GameObject obj2;
}
