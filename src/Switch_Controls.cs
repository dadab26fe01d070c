/*
 * Toggles between steering-wheel and arrow-button driving. steering_Check tracks the current mode
 * and starts in steering mode.
 */
using UnityEngine;

public class Switch_Controls : MonoBehaviour {

	public GameObject Steering;
	public GameObject Arrow;
	
	bool steering_Check = true;

	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Btn_Switch(){
		// Needs an active scene object named Click_Sound that has an AudioSource.
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		if (steering_Check) {
			Steering.SetActive(false);
			Arrow.SetActive(true);
            OnButtons();
			steering_Check = false;
		}
		else{
			Steering.SetActive(true);
			Arrow.SetActive(false);
            OnSteer();
			steering_Check = true;
		}
	}

    public void OnSteer()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
    }
    public void OnButtons()
    {
        // In button mode both RCC_Settings flags are off. The accelerometer is off in both modes.
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
    }

    public void OnMood()
    {
    }
	
	
}
