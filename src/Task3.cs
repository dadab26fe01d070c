/*
 * Runs a timed enemy objective. Update compares the shared enemy_Count against total_Enemies, and
 * Time_Counter counts level_time down one second at a time. Reaching the target starts a delayed
 * finish, and running out of time shows the failure panel; both set gamestop on GamePlay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Task3 : MonoBehaviour
{
    public Text Txt_Time;
    public Text Txt_Box;
    public static int enemy_Count = 0;

    public GameObject Panel_Objective;
    public GameObject Panel_Task_Finished;
    public GameObject Panel_Faild;

    public int level_time = 100;
    public int total_Enemies = 20;
    bool taskcheck = false;

    void Start()
    {
        enemy_Count = 0;
    }

    void Update()
    {
        Txt_Box.text = enemy_Count + "/" + total_Enemies;
        if (enemy_Count >= total_Enemies && taskcheck == false)
        {
            taskcheck = true;
            // Started as a coroutine so the success panel can be delayed; taskcheck keeps it from
            // being started again on every frame.
            StartCoroutine(Task_Finish());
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
        // Three-second pause before the success panel appears and GamePlay stops.
        yield return new WaitForSeconds(3);

        Panel_Task_Finished.SetActive(true);
        FindObjectOfType<GamePlay>().gamestop = true;
    }

    public void GoBackToGamePlay()
    {
        AdManager.Ads();
        Application.LoadLevel("Level");
    }

}
