/*
 * Runs a timed objective that succeeds when the shared box count reaches total_Box before
 * level_time seconds pass, with both values set in the inspector. Start_Task unpauses GamePlay and
 * begins the one-second countdown. Success and failure each show a panel and set gamestop.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Task2 : MonoBehaviour
{
    public Text Txt_Time;
    public Text Txt_Box;
    public static int box_Count = 0;

    public GameObject Panel_Objective;
    public GameObject Panel_Task_Finished;
    public GameObject Panel_Faild;

    public int level_time = 100;
    public int total_Box = 20;
    /// <summary>
    /// Guards Update so Task_Finish runs only once after the target is reached.
    /// </summary>
    bool taskcheck = false;

    void Start()
    {
        box_Count = 0;

    }

    void Update()
    {
        Txt_Box.text = box_Count + "/" + total_Box;
        if (box_Count >= total_Box && taskcheck == false)
        {
            taskcheck = true;
            Task_Finish();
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
    public void Task_Finish()
    {
        Panel_Task_Finished.SetActive(true);
        // GameObject.Find searches by name and returns only active objects, so the timer image
        // must still be active here.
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
