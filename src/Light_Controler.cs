using UnityEngine;

public class Light_Controler : MonoBehaviour {
	public Light DirectionLight;
	public Skybox sk;
	public Material sk1;
	// Use this for initialization
	void Start () {
		// Switches to night 5 s after start, once only.
		Invoke("ChangeTo_Night",5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void ChangeTo_Night(){
		DirectionLight.color = Color.black;
		sk.material = sk1;
	}
}
