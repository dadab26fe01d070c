using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An empty MonoBehaviour that holds no state.
/// </summary>
public class Traffic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
