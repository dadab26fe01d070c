/*
 * Runs the car selection screen. Char_Number indexes both the children of Cars and a ten-case
 * table in which index n uses the lock key "car" plus n + 1, a price of n × 1000 and a GameManager
 * car number of n + 1. SetScene shows the chosen car, points the ColorPicker at that car's first
 * child and sets the Buy, Lock and Play controls from the stored lock flag; the arrow buttons move
 * the index with wraparound and call it again. Buy pays from the PlayerPrefs currency and reloads
 * the scene, or opens the video dialog when funds are short, and rewarded-ad events add coins
 * through ShowRewardedAd. Other buttons load the gameplay or menu scene, and ChangeCamera cycles
 * the follow camera's target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Exploder;
using Exploder.Utils;
using UnityEngine.Advertisements;
using ConsoliGames;
using UnityStandardAssets.ImageEffects;

public class Car_Selection : MonoBehaviour
{
    /// <summary>
    /// Parent of the car models; SetScene needs at least Char_Number + 1 children, each with a
    /// first child of its own for the colour picker.
    /// </summary>
    public GameObject Cars;
    public GameObject Btn_Buy;
    /// <summary>
    /// Index of the shown car, 0 to 9; its serialized value is the car shown first, and the arrow
    /// buttons keep it in range.
    /// </summary>
    public int Char_Number;
    public GameObject currency_Text;
    public GameObject Btn_Play;
    /// <summary>
    /// Its Text component shows the price while the shown car is locked.
    /// </summary>
    public GameObject Lock;
    public GameObject Loading;
    public GameObject Env;

    /// <summary>
    /// Opened by Buy when currency is short; closed by Close_dialog or by a rewarded video.
    /// </summary>
    public GameObject Video_Dialog;
    public GameObject Cam;


    /// <summary>
    /// Starts at 1, so the first ChangeCamera call targets P2.
    /// </summary>
    private int changeCamCounter = 1;

    void Awake()
    {
        // Runs in Awake, so the environment copy exists before any Start in the scene.
        Instantiate(Env);
    }
    void Start()
    {
        StartCoroutine(SetScene());
    }

    IEnumerator SetScene()
    {
        // All three controls are switched on first and each case hides the ones that do not apply,
        // so nothing carries over from the previously shown car.
        Btn_Buy.SetActive(true);
        Lock.SetActive(true);
        Btn_Play.SetActive(true);

        switch (Char_Number)
        {
            // Car 0 has no lock flag and is always playable.
            case 0:
                print(Char_Number);
                Lock.SetActive(false);
                Btn_Buy.SetActive(false);
                GameManager.Instance.selected_Car = 1;
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject;
                break;

            // Worked case: Char_Number 1 reads car2, shows $ 1000 and sets selected_Car to 2; each
            // later case adds 1 to both numbers and 1000 to the price.
            case 1:
                print(Char_Number);
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject;
                // A true flag means locked, so the price shows and Play is hidden; the default of
                // true keeps a car locked until Buy stores false for it.
                if (PlayerPrefsX.GetBool("car2", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 1000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                // selected_Car is set even while the car is locked; hiding Play is what prevents
                // starting with it.
                GameManager.Instance.selected_Car = 2;
                break;

            case 2:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car3", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 2000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 3;
                break;

            case 3:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(3).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car4", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 3000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 4;
                break;

            case 4:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(4).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car5", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 4000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 5;
                break;

            case 5:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(5).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car6", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 5000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 6;
                break;


            case 6:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(6).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car7", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 6000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 7;
                break;



            case 7:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(7).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car8", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 7000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 8;
                break;


            case 8:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(8).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car9", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 8000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 9;
                break;


            case 9:
                FindObjectOfType<ColorPicker>().receiver = Cars.transform.GetChild(9).gameObject.transform.GetChild(0).gameObject;
                print(Char_Number);
                if (PlayerPrefsX.GetBool("car10", true))
                {
                    Btn_Play.SetActive(false);
                    Lock.GetComponent<Text>().text = "$ 9000";
                }
                else
                {
                    Lock.SetActive(false);
                    Btn_Buy.SetActive(false);
                }
                GameManager.Instance.selected_Car = 10;
                break;



        }

        // Hides every car, then shows only the chosen one; all of this runs synchronously inside
        // the StartCoroutine call, before the zero-second yield.
        for (int a = 0; a < Cars.transform.childCount; a++)
        {
            Cars.transform.GetChild(a).gameObject.SetActive(false);
        }

        Cars.transform.GetChild(Char_Number).gameObject.SetActive(true);


        yield return new WaitForSeconds(0f);
    }

    void Update()
    {
        // Refreshed every frame so that purchases and rewards show at once; adding the int to an
        // empty string turns it into text.
        currency_Text.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("currency");
    }

    public void Btn_Next_Click()
    {
        Click_SOund();
        Char_Number++;

        // Wraps from 9 to 0; the ten cases in SetScene fix this range whatever the number of Cars
        // children.
        if (Char_Number > 9) { Char_Number = 0; }

        StartCoroutine(SetScene());
        FindObjectOfType<SmoothCam>().RightArrow();
    }

    public void Btn_Back_Click()
    {
        Click_SOund();
        Char_Number--;

        // Wraps from 0 back to 9.
        if (Char_Number < 0) { Char_Number = 9; }

        StartCoroutine(SetScene());
        FindObjectOfType<SmoothCam>().LeftArrow();
    }

    public void Goto_GamePlay()
    {
        GameObject.Find("Selection_Sound").GetComponent<AudioSource>().Play();
        Loading.SetActive(true);
        FindObjectOfType<DrawGUIOrderColorPicker>().enabled = false;
        AdManager.Ads();
        Application.LoadLevel("Level");
    }

    public void Goto_MainMenu()
    {
        Click_SOund();
        Loading.SetActive(true);
        AdManager.VideoAds();
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// The price is Char_Number × 1000 and the key is "car" plus Char_Number + 1, matching
    /// SetScene. Index 0 has no case, so there only the click sound plays; SetScene hides Buy for
    /// that car anyway.
    /// </summary>
    public void Buy()
    {
        Click_SOund();
        switch (Char_Number)
        {
            case 1:
                // Currency equal to the price is enough.
                if (PlayerPrefs.GetInt("currency") >= 1000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 1000);
                    PlayerPrefsX.SetBool("car2", false);
                    // Reloading the scene runs Awake and Start again, so SetScene redraws the
                    // controls from the updated flag and currency.
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    // The picker is switched off while the dialog is open and switched back on by
                    // Close_dialog or ShowRewardedAd.
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;

            case 2:
                // Example: with 2500 coins and car 2 shown, 2000 is taken, leaving 500, car3 is
                // stored as false and the scene reloads.
                if (PlayerPrefs.GetInt("currency") >= 2000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 2000);
                    PlayerPrefsX.SetBool("car3", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("currency") >= 3000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 3000);
                    PlayerPrefsX.SetBool("car4", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;

            case 4:
                if (PlayerPrefs.GetInt("currency") >= 4000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 4000);
                    PlayerPrefsX.SetBool("car5", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;

            case 5:
                if (PlayerPrefs.GetInt("currency") >= 5000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 5000);
                    PlayerPrefsX.SetBool("car6", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;


            case 6:
                if (PlayerPrefs.GetInt("currency") >= 6000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 6000);
                    PlayerPrefsX.SetBool("car7", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;



            case 7:
                if (PlayerPrefs.GetInt("currency") >= 7000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 7000);
                    PlayerPrefsX.SetBool("car8", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;


            case 8:
                if (PlayerPrefs.GetInt("currency") >= 8000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 8000);
                    PlayerPrefsX.SetBool("car9", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;


            case 9:
                if (PlayerPrefs.GetInt("currency") >= 9000)
                {
                    PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") - 9000);
                    PlayerPrefsX.SetBool("car10", false);
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = false;
                    Video_Dialog.SetActive(true);
                }
                break;


        }
    }

    public void Close_dialog()
    {
        Click_SOund();
        FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = true;
        Video_Dialog.SetActive(false);
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means that a disabled or destroyed
        // selector gets no reward events, and a reward that arrives while it is disabled adds
        // nothing here.
        RewardedVideoHelper.onRewardCoinsEvent += ShowRewardedAd;
    }

    void OnDisable()
    {
        RewardedVideoHelper.onRewardCoinsEvent -= ShowRewardedAd;
    }

    /// <summary>
    /// Each rewarded video adds 50 coins and closes the dialog, enabling the picker again as
    /// Close_dialog does.
    /// </summary>
    public void ShowRewardedAd()
    {
        FindObjectOfType<DrawGUIOrderColorPicker>().GetComponent<DrawGUIOrderColorPicker>().enabled = true;
        Video_Dialog.SetActive(false);
        PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 50);
    }

    /// <summary>
    /// From the starting counter of 1, calls target P2, P3, P1, P1 and P1, and the counter is back
    /// at 1, a five-call cycle.
    /// </summary>
    public void ChangeCamera()
    {
        if (changeCamCounter == 0)
        {
            // GameObject.Find only returns active objects, so P1, P2 and P3 must be active when
            // this runs.
            Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = GameObject.Find("P1").transform;
            changeCamCounter = 1;

        }
        else if (changeCamCounter == 1)
        {
            Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = GameObject.Find ("P2").transform;
            changeCamCounter = 2;

        }
        else if (changeCamCounter == 2)
        {
            Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = GameObject.Find ("P3").transform;
            changeCamCounter = 3;

        }
        else if (changeCamCounter == 3)
        {
            Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = GameObject.Find ("P1").transform;
            changeCamCounter = 4;

        }
        else if (changeCamCounter == 4)
        {
            Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = GameObject.Find ("P1").transform;
            changeCamCounter = 0;
        }
        print (changeCamCounter);
    }

    public void Click_SOund()
    {
        // Looked up by name on every click, so an active object named Click_Sound with an
        // AudioSource must exist.
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
    }
}
