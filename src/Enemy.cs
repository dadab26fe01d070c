/*
 * Shows a camera orbiting this enemy when Cam_Effect is called and hides it five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{
    public GameObject Cam;

	void Start ()
    {
		
	}

	void Update ()
    {
		
	}

    public void Cam_Effect()
    {
        Cam.SetActive(true);
        Cam.GetComponent<RCC_CameraOrbit>().target = gameObject.transform;

        // Invoke counts scaled time, so this delay follows Time.timeScale.
        Invoke("disable_Cam", 5f);
    }

    public void disable_Cam()
    {
        Cam.SetActive(false);
    }
}
