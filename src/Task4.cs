/*
 * Runs a timed objective counted by the static ScreenShort_Count against Total_ScreenShort, and
 * Start resets the count to zero on each load. Start_Task unpauses GamePlay and starts the
 * per-second countdown. If the target is reached first, success shows after three seconds;
 * otherwise the countdown reaching zero shows failure.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Task4 : MonoBehaviour
{
    public Text Txt_Time;
    public Text Txt_Box;
    public static int ScreenShort_Count = 0;

    public GameObject Panel_Objective;
    public GameObject Panel_Task_Finished;
    public GameObject Panel_Faild;

    public int level_time = 100;
    public int Total_ScreenShort = 20;
    bool taskcheck = false;

    void Start()
    {
        ScreenShort_Count = 0;
    }

    void Update()
    {
        Txt_Box.text = ScreenShort_Count + "/" + Total_ScreenShort;
        if (ScreenShort_Count >= Total_ScreenShort && taskcheck == false)
        {
            taskcheck = true;
            // Started by its name as a string, so renaming the Task_Finish method means this call
            // no longer finds it.
            StartCoroutine("Task_Finish");
        }
    }

    public IEnumerator Time_Counter()
    {
        Txt_Time.text = string.Empty + level_time;
        yield return new WaitForSeconds(1);
        level_time -= 1;
        if (level_time > 0)
        {
            StartCoroutine(Time_Counter());
        }

        else
        {
            Panel_Faild.SetActive(true);
            FindObjectOfType<GamePlay>().gamestop = true;
        }
    }

    public void Start_Task()
    {
        Panel_Objective.SetActive(false);
        FindObjectOfType<GamePlay>().gamestop = false;
        StartCoroutine(Time_Counter());

    }
    IEnumerator Task_Finish()
    {
        yield return new WaitForSeconds(3);
        Panel_Task_Finished.SetActive(true);
        // Find matches by name and only among active objects, so the timer image has to be active
        // when this runs.
        GameObject.Find("Img_Time").SetActive(false);
        print("Check img");
        FindObjectOfType<GamePlay>().gamestop = true;
    }

    public void GoBackToGamePlay()
    {
        AdManager.Ads();
        Application.LoadLevel("Level");

    }

}
