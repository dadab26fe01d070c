/*
 * Runs a timed box-destroying objective whose target and time limit step through four presets on
 * successive loads. Start_Task hides the objective panel, unpauses GamePlay and starts the
 * countdown. Update reports success once the shared counter reaches the target, and Time_Counter
 * reports failure when time runs out; each outcome stops GamePlay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Task1 : MonoBehaviour
{
    public Text Txt_Time;
    public Text Txt_Box;
    /// <summary>
    /// Static, so the count outlives scene loads; Start sets it back to zero.
    /// </summary>
    public static int box_Count = 0;

    public GameObject Panel_Objective;
    public GameObject Panel_Task_Finished;
    public GameObject Panel_Faild;

    public int level_time = 100;
    public int total_Box = 20;
    bool taskcheck = false;
    /// <summary>
    /// Static, so the preset index carries over into the next load of this scene.
    /// </summary>
    static int taskIn_Count;

    public Text txt_Obj;

    

    void Start()
    {
        box_Count = 0;
        switch (taskIn_Count)
        {
            case 0:
                total_Box = 10; level_time = 100; break;
            case 1:
                total_Box = 15; level_time = 150; break;
            case 2:
                total_Box = 20; level_time = 200; break;
            case 3:
                total_Box = 30; level_time = 300;
                // Set to -1 so the increment below makes it 0, restarting the cycle at 10 boxes in
                // 100 seconds on the next load.
                taskIn_Count = -1;
                break;
            default:
                break;
        }
        taskIn_Count++;
        txt_Obj.text = "Destroy " + total_Box + " Box with in " + level_time + " Seconds!";
    }

    void Update()
    {
        Txt_Box.text = box_Count + "/" + total_Box;
        // taskcheck makes success fire once, even though the count stays at or above the target on
        // later frames.
        if (box_Count >= total_Box && taskcheck == false)
        {
            taskcheck = true;
            Task_Finish();
        }
    }

    public IEnumerator Time_Counter()
    {
        // Starting at 100, the label shows 100 down to 1, and failure follows once the value
        // reaches 0.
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
        FindObjectOfType<GamePlay>().gamestop = true;
    }

    public void GoBackToGamePlay()
    {
        AdManager.Ads();
        Application.LoadLevel("Level");

    }

}
