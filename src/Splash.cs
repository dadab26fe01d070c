using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Goto_Main_Menu());
        print("Start");
	}
	
	IEnumerator Goto_Main_Menu(){
        print("Start 2");
        // Time.timeScale is forced to 1 in Update because this scaled wait would never finish at a
        // scale of 0.
        yield return new WaitForSeconds (3f);
        print("Start 3");
        Application.LoadLevel("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	    Time.timeScale = 1;
	}
}
