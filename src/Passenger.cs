/*
 * Keeps the passenger's collider off until GameManager.Instance.car_park is set, which
 * Passenger_Pic in GamePlay does. From then on, StartWaking turns the collider on, plays "walk"
 * and enables TraficAI. The passenger is destroyed when a "Player"-tagged collider enters its
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class Passenger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // car_park is never cleared in the shown code, so StartWaking is started again every frame
        // after it is set.
        if (GameManager.Instance.car_park)
        {
            print("Passenger Move");
            StartCoroutine(StartWaking());
        }
    }


    IEnumerator StartWaking()
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        print("StartWaking call");
        this.gameObject.GetComponent<Animation>().Play("walk");
        this.gameObject.GetComponent<TraficAI>().enabled = true;
        yield return new WaitForSeconds(0.0f);
    }

    /// <summary>
    /// The collider is enabled only from StartWaking, so the passenger cannot be reached before
    /// car_park is set.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            Destroy(this.gameObject);
        }
    }
}
