/*
 * Tracks the car's lifetime distance and reacts to the trigger volumes it drives through. Update
 * adds each frame's movement to a running total, which Start seeds from the stored kilometre
 * count, and saves the whole kilometres back to PlayerPrefs. OnTriggerEnter and OnTriggerExit test
 * each collider's tag and name against a row of independent checks and act mostly through the
 * GamePlay object found in Start. Task zones start Fill_Effect, which opens the matching task
 * panel after about a second, and leaving a task zone calls Reset to cancel it. Cam_Point triggers
 * slow time, switch on a screen camera and leave cleanup to Close_Cam.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Exploder;
using Exploder.Utils;
using UnityEngine.Advertisements;

/// <summary>
/// Driving body for the player car; trigger volumes it enters award coins, open task panels, swap
/// areas and end the level.
/// </summary>
public class Car : MonoBehaviour
{
    /// <summary>
    /// Found once in Start and shared by the trigger handlers and both coroutines.
    /// </summary>
    private GamePlay gp;
    public int a;
    /// <summary>
    /// Lifetime distance in world units; Start seeds it as stored kilometres times 1000, so a
    /// total_km of 3 starts it at 3000.
    /// </summary>
    public float distanceTravelled;
    Vector3 lastPosition;
    private int km;
    private int task;
    private GameObject target_Cam;

    void Start()
    {
        FindObjectOfType<DrawGUIOrderColorPicker>().enabled = false;
        distanceTravelled = PlayerPrefs.GetInt("total_km") * 1000;
        gp = FindObjectOfType<GamePlay>();
        lastPosition = transform.position;
    }

    void Update()
    {
        distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;
        // Truncates to whole kilometres: 3456.7 becomes 3456, then 3 after the division, and that
        // value is written to total_km every frame.
        a = (int)distanceTravelled;
        a = a / 1000; km = a;
        PlayerPrefs.SetInt("total_km", a);
    }

    void OnTriggerEnter(Collider other)
    {
        // These are separate ifs, not else-ifs, so a collider whose tag and name both match runs
        // every matching branch.
        if (other.gameObject.tag.Equals("Check_Point"))
        {
            GameObject.Find("Selection_Sound").GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 5);
            print("coin");
            Destroy(other.gameObject);
        }


        if (other.gameObject.name.Equals("Task1"))
        {
            gp.Txt_Info.text = "Task 1 play";
            task = 1;
            // Started by name so that StopCoroutine in Reset can cancel it when the car leaves
            // the zone before the bar fills.
            StartCoroutine("Fill_Effect");
        }

        if (other.gameObject.name.Equals("Task2"))
        {
            gp.Txt_Info.text = "Task 2 play";
            task = 2;
            StartCoroutine("Fill_Effect");
        }

        if (other.gameObject.name.Equals("Task3"))
        {
            gp.Txt_Info.text = "Task 3 play";
            task = 3;
            StartCoroutine("Fill_Effect");
        }
        if (other.gameObject.name.Equals("Task4"))
        {
            gp.Txt_Info.text = "Task 4 play";
            task = 4;
            StartCoroutine("Fill_Effect");
        }


        if (other.gameObject.tag.Equals("Box"))
        {
            GameObject.Find("Selection_Sound").GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 10);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag.Equals("Exploder"))
        {
            // Every Exploder-tagged object explodes, but only one named Brake_Cube also pays 10
            // coins and counts toward Task1.box_Count.
            if (other.gameObject.name.Equals("Brake_Cube"))
            {
                PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 10);
                Task1.box_Count++;
            }
            other.gameObject.GetComponent<ExploderObject>().ExplodeObject(other.gameObject);
        }


        if (other.gameObject.name.Equals("Parking_Point") || other.gameObject.name.Equals("Ending_Point"))
        {
            gp.Parking_Bar_On();
        }

        if (other.gameObject.name.Equals("Fuel_Point"))
        {
            gp.Fuel_Refill();
        }

        if (other.gameObject.name.Equals("Spawn_Airpot"))
        {
            gp.Airport.SetActive(true);
            gp.City.SetActive(false);
        }

        if (other.gameObject.name.Equals("Spawn_City"))
        {
            gp.Airport.SetActive(false);
            gp.City.SetActive(true);
        }

        if (other.gameObject.tag.Equals("Traffic"))
        {
            gp.Paths.SetActive(false);
        }

        if (other.gameObject.tag.Equals("Water"))
        {
            gp.Level_Faild.SetActive(true);
            gp.gamestop = true;
        }

        // The collider must carry both an ExploderObject and an Enemy component, since both are
        // fetched and used at once.
        if (other.gameObject.name.Equals("Enemy"))
        {

            PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 50);


            other.gameObject.GetComponent<ExploderObject>().ExplodeObject(other.gameObject);
            other.gameObject.GetComponent<Enemy>().Cam_Effect();
            Task3.enemy_Count++;
        }

        if (other.gameObject.name.Equals("Door_Range"))
        {
            iTween.MoveTo(GameObject.Find("Door").gameObject, iTween.Hash("y", 2, "time", 2, "EaseType", iTween.EaseType.linear));
        }

        if (other.gameObject.name.Equals("Garage_Range"))
        {
            FindObjectOfType<DrawGUIOrderColorPicker>().enabled = true;
            gp.Btn_Repair.SetActive(true);
        }

        if (other.gameObject.tag.Equals("Cam_Point"))
        {
            PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 25);
            GameObject.Find("Digital-camera-shtter-sound").GetComponent<AudioSource>().Play();
            gp.gamestop_Check = false;
            // WaitForSeconds in Close_Cam counts scaled time, so at 0.5 each of its half-second
            // waits lasts about one real second unless the scale changes meanwhile.
            Time.timeScale = 0.5f;
            Task4.ScreenShort_Count++;
            FindObjectOfType<FadeIn>().enabled = true;
            GameObject.Find("Screen_Cam").GetComponent<Camera>().enabled = true;
            // Remembered so that Close_Cam can destroy this point after its first wait; a later
            // Cam_Point replaces it.
            target_Cam = other.gameObject;
            StartCoroutine("Close_Cam");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("Task1"))
        {
            gp.Txt_Info.text = string.Empty;
            // Reset closes all four task panels, not only the one for this zone.
            Reset();
        }
        if (other.gameObject.name.Equals("Task2"))
        {
            gp.Txt_Info.text = string.Empty;
            Reset();
        }

        if (other.gameObject.name.Equals("Task3"))
        {
            gp.Txt_Info.text = string.Empty;
            Reset();
        }

        if (other.gameObject.name.Equals("Task4"))
        {
            gp.Txt_Info.text = string.Empty;
            Reset();
        }

        if (other.gameObject.name.Equals("Parking_Point") || other.gameObject.name.Equals("Ending_Point"))
        {
            gp.Parking_Bar_Off();
        }

        if (other.gameObject.tag.Equals("Traffic"))
        {
            gp.Paths.SetActive(true);
        }

        if (other.gameObject.name.Equals("Door_Range"))
        {
            iTween.MoveTo(GameObject.Find("Door").gameObject, iTween.Hash("y", -1, "time", 2, "EaseType", iTween.EaseType.linear));
        }

        if (other.gameObject.name.Equals("Garage_Range"))
        {
            gp.Btn_Repair.SetActive(false);
            FindObjectOfType<DrawGUIOrderColorPicker>().enabled = false;
        }
    }

    /// <summary>
    /// The first wait lets the screen camera show before it is switched off and the point removed;
    /// gamestop_Check comes back only after a second wait.
    /// </summary>
    IEnumerator Close_Cam()
    {
        yield return new WaitForSeconds(.5f);
        GameObject.Find("Screen_Cam").GetComponent<Camera>().enabled = false;
        Destroy(target_Cam);
        yield return new WaitForSeconds(.5f);
        gp.gamestop_Check = true;
    }


    IEnumerator Fill_Effect()
    {
        gp.Red_Bar.SetActive(true);
        // Ten steps of 0.1 seconds set the fill to 0.1, 0.2 and so on up to 1.0, about one second
        // in all; the fill is then set to exactly 1 because repeated float adds may not land on
        // it.
        float amount = 0.1f;
        for (int i = 0; i < 10; i++)
        {
            gp.Red_Bar.GetComponent<Image>().fillAmount = amount;
            yield return new WaitForSeconds(.1f);
            amount += 0.1f;
        }
        gp.Red_Bar.GetComponent<Image>().fillAmount = 1;
        gp.Red_Bar.SetActive(false);
        gp.Red_Bar.GetComponent<Image>().fillAmount = 0;

        // task is read only after the fill, so the panel opened belongs to the last task zone
        // entered.
        switch (task)
        {
            case 1:
                gp.Panel_Task1.SetActive(true);
                break;

            case 2:
                gp.Panel_Task2.SetActive(true);
                break;

            case 3:
                gp.Panel_Task3.SetActive(true);
                break;

            case 4:
                gp.Panel_Task4.SetActive(true);
                break;
        }
    }

    void Reset()
    {
        // Stops the fill only; a running Close_Cam still closes its camera.
        StopCoroutine("Fill_Effect");
        gp.Red_Bar.GetComponent<Image>().fillAmount = 0;
        gp.Panel_Task1.SetActive(false);
        gp.Panel_Task2.SetActive(false);
        gp.Panel_Task3.SetActive(false);
        gp.Panel_Task4.SetActive(false);
    }
}
