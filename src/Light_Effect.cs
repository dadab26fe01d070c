using UnityEngine;
using System.Collections;

public class Light_Effect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Change_Colour());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Change_Colour(){
		yield return new WaitForSeconds(1f);
		// Random.Range with ints excludes the maximum, so each channel gets 0..255, which maps to
		// 0..1.
		gameObject.GetComponent<Light>().color =  new Color(Random.Range(0,256)/255.0f, Random.Range(0,256)/255.0f,Random.Range(0,256)/255.0f);
		// Restarts itself, so the colour changes every second for as long as the object lives.
		StartCoroutine(Change_Colour());
	}

}
