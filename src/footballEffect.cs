using UnityEngine;

public class footballEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Tilts the ball 5 degrees first, then spins it linearly at 750 degrees per second.
		gameObject.transform.Rotate (new Vector3 (0f, 0f, 5f));
		iTween.RotateTo(gameObject,iTween.Hash("z",-15000f,"speed",750f,"easeType",iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
