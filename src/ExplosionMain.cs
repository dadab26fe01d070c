using UnityEngine;

/*This is a startup script for each explosive object*/


public class ExplosionMain : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Exploder.ExploderObject ex= FindObjectOfType<Exploder.ExploderObject> ();
		ex.gameObject.SetActive (true);
		// The scene's one exploder is shared, so move it here before each explosion.
		ex.transform.position = transform.position; //transform sets the new position of the ex object
		ex.ExplodeObject (gameObject); //explodes this object--the acting object
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
