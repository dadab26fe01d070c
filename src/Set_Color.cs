using UnityEngine;

public class Set_Color : MonoBehaviour {

	public Material Car_Mat;
	// Use this for initialization
	void Awake () {
	
	}
	/// <summary>
	/// Copies only the colour. Every renderer that shares Car_Mat changes with it.
	/// </summary>
	public void SetColor (Material mat) {
		Car_Mat.color =  mat.color;
	}



}
