/*
 * Runs the level-selection screen. It unlocks level buttons according to saved flags and pages
 * through the children of Levels one at a time, wrapping around after ten. Choosing a level stores
 * its number on GameManager.Instance, shows a loading indicator and loads the scene named "Level"
 * plus that number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_Selection : MonoBehaviour
{
    public static int Counter;
    public GameObject Loading;
    public GameObject Levels;
    int currentLevel = -1;
    
    void Start()
    {
        
        StartCoroutine(Set_Scene());
        // Runs after 0.3 seconds. Because currentLevel starts at -1, this first call advances it
        // to 0 and shows the first child of Levels.
        Invoke("Btn_Next", .3f);
    }

    void Update()
    {
        // Resets time scale every frame, so a pause left over from another scene cannot freeze the
        // timed waits here.
        Time.timeScale = 1f;
    }


    IEnumerator Set_Scene()
    {
        yield return new WaitForSeconds(0);
        
        

        // A level unlocks only when its stored flag is false. A missing key reads as the default
        // true and leaves the level locked. Levels 2 to 10 are checked here; level 1 is not.
        if (PlayerPrefsX.GetBool("level2", true) == false)
        {
            unlockLevel(2);
        }
        if (PlayerPrefsX.GetBool("level3", true) == false)
        {
            unlockLevel(3);
        }
        if (PlayerPrefsX.GetBool("level4", true) == false)
        {
            unlockLevel(4);
        }
        if (PlayerPrefsX.GetBool("level5", true) == false)
        {
            unlockLevel(5);
        }
        if (PlayerPrefsX.GetBool("level6", true) == false)
        {
            unlockLevel(6);
        }
        if (PlayerPrefsX.GetBool("level7", true) == false)
        {
            unlockLevel(7);
        }
        if (PlayerPrefsX.GetBool("level8", true) == false)
        {
            unlockLevel(8);
        }
        if (PlayerPrefsX.GetBool("level9", true) == false)
        {
            unlockLevel(9);
        }
        if (PlayerPrefsX.GetBool("level10", true) == false)
        {
            unlockLevel(10);
        }
    }

    void unlockLevel(int i)
    {
        // Looks up objects by name, for example Lock3 and Btn_3 when i is 3. GameObject.Find
        // returns only active objects, so each lock must still be active when this runs.
        GameObject.Find("Lock" + i).SetActive(false);
        GameObject.Find("Btn_" + i).GetComponent<Image>().enabled = true;
        GameObject.Find("Btn_" + i).GetComponent<Button>().interactable=true;
    }

    public void SelectLevel(int i)
    {
        GameManager.Instance.selected_Level = i;
        Loading.SetActive(true);
        Application.LoadLevel("Level" + GameManager.Instance.selected_Level);
        print("Select_Level");
    }
    public IEnumerator Select_Level(GameObject gm)
    {
        iTween.MoveTo(gm, iTween.Hash("y", gm.transform.position.y + 0.3, "time", .2, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
        yield return new WaitForSeconds(.9f);

        // The tag must be a plain integer. A tag of "4" loads scene Level4; any other tag makes
        // int.Parse throw, and no scene loads.
        GameManager.Instance.selected_Level = int.Parse(gm.tag);

        GameObject.Find("Loading").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Loading").GetComponent<BoxCollider>().enabled = true;
        Application.LoadLevel("Level" + GameManager.Instance.selected_Level);
        print("Select_Level");
    }

    public void Goto_MainMenu()
    {
        AdManager.Ads();
        Application.LoadLevel("Car_Selection");
    }
    public void Btn_Next() {

        CloseAll_Levels();
        currentLevel++;
        // Wraps after the tenth page, so Levels needs at least ten children. Pages beyond ten are
        // never shown by Next or Back.
        if (currentLevel >= 10) {
            currentLevel = 0;
        }

        Levels.transform.GetChild(currentLevel).gameObject.SetActive(true);
    }
    public void Btn_Back()
    {
        CloseAll_Levels();
        currentLevel--;
        if (currentLevel < 0)
        {
            currentLevel = 9;
        }

        Levels.transform.GetChild(currentLevel).gameObject.SetActive(true);
    }

    public void CloseAll_Levels()
    {
        for(int i=0; i < Levels.transform.childCount; i++)
        {
            Levels.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
