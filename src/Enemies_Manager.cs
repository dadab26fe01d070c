using UnityEngine;

/// <summary>
/// An empty MonoBehaviour that holds no state.
/// </summary>
public class Enemies_Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
