/*
 * Runs one driving level. It spawns Env, applies the stored game mode, picks the car for
 * GameManager.Instance.selected_Car, and wires that car to the RCC camera, the map and the colour
 * picker. Each Update copies gamestop into Time.timeScale while gamestop_Check is set; pause and
 * the other buttons change gamestop. Btn_Ok starts the countdown and fuel coroutines, which
 * restart themselves every second and fail the level at zero. The first completed Red_Bar fill
 * runs Passenger_Pic and sets Pic_Passenger, so the next fill drops passengers and either ends the
 * level or releases the car, depending on selected_Level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public GameObject Cars;

    public GameObject Ending_Point;
    public GameObject Pause_panal, Level_Faild, Level_Complection;


    public GameObject Red_Bar, Fuel_Bar;

    public GameObject Water;

    GameObject RCCMainCamera;

    public bool gamestop = false;

    public GameObject Car_Tobe_Used;

    public GameObject Passegers_Tobe_Drop;

    /// <summary>
    /// Stays false until Passenger_Pic runs. It decides which branch Fill_Effect takes.
    /// </summary>
    bool Pic_Passenger = false;

    public GameObject Txt_Coin;
    public GameObject Img_Fuel, Check_Points;

    public Text Txt_Info, Txt_Total_Km;
    public GameObject Panel_Task1, Panel_Task2, Panel_Task3, Panel_Task4;

    bool light_On = true;

    //Game 
    public bool gamestop_Check = true;

    public GameObject Env, City, Airport, City_Traffic, Paths;

    public GameObject Btn_Repair;

    /// <summary>
    /// The number of seconds Time_Counter counts down.
    /// </summary>
    public int level_time = 100;
    public float Total_Fuel = 100.0f;
    float Current_Fuel;


    void Awake()
    {
        // GameObject.Find returns only active objects, so City_Traffic and Paths must be present
        // and active by this point.
        Instantiate(Env);

        City_Traffic = GameObject.Find("City_Traffic");
        Paths = GameObject.Find("Paths");

        // For modes 2 and 3, City_Traffic or Check_Points must exist. Mode 1, and any value not
        // listed, leaves the scene as it is.
        switch (PlayerPrefs.GetInt(AppConstants.Game_Mood))
        {
            case 1:
            break;

            case 2:
            //Only Citytraffic
            {
                City_Traffic.transform.GetChild(0).gameObject.SetActive(true);
            }
            break;

            case 3:
            //Only CheckPoints 
            {
                Check_Points.SetActive(true);
            }
            break;
        }

    }

    // Use this for initialization
    void Start()
    {
        // Airport is found before being deactivated, because Find cannot locate it once it is
        // inactive.
        Airport = GameObject.Find("Airport");
        City = GameObject.Find("City");
        Airport.SetActive(false);

        GameManager.Instance.car_park = false;
        Current_Fuel = Total_Fuel;

        RCCMainCamera = GameObject.Find("RCC_Car Camera");

        SetScene();
    }

    void SetScene()
    {
        print("Select Car");
        print(GameManager.Instance.selected_Car);
        // selected_Car values 1 to 10 map to child indices 0 to 9; for example, 3 gives child 2.
        // Any other value keeps whatever Car_Tobe_Used already holds.
        switch (GameManager.Instance.selected_Car)
        {
            case 1:
                Car_Tobe_Used = Cars.transform.GetChild(0).gameObject;
                break;

            case 2:
                Car_Tobe_Used = Cars.transform.GetChild(1).gameObject;
                break;
            case 3:
                Car_Tobe_Used = Cars.transform.GetChild(2).gameObject;
                break;
            case 4:
                Car_Tobe_Used = Cars.transform.GetChild(3).gameObject;
                break;
            case 5:
                Car_Tobe_Used = Cars.transform.GetChild(4).gameObject;
                break;
            case 6:
                Car_Tobe_Used = Cars.transform.GetChild(5).gameObject;
                break;
            case 7:
                Car_Tobe_Used = Cars.transform.GetChild(6).gameObject;
                break;
            case 8:
                Car_Tobe_Used = Cars.transform.GetChild(7).gameObject;
                break;
            case 9:
                Car_Tobe_Used = Cars.transform.GetChild(8).gameObject;
                break;
            case 10:
                Car_Tobe_Used = Cars.transform.GetChild(9).gameObject;
                break;
        }

        Car_Tobe_Used.SetActive(true);


        RCCMainCamera.GetComponent<RCC_Camera>().playerCar = Car_Tobe_Used.transform;
        GameManager.Instance.car = Car_Tobe_Used;

        if (FindObjectOfType<MapCanvasController>())
        {
            FindObjectOfType<MapCanvasController>().playerTransform = Car_Tobe_Used.transform;
        }

        // FindObjectOfType returns null when there is no match, so this line needs both a
        // ColorPicker and an ObjectColor in the scene.
        FindObjectOfType<ColorPicker>().receiver = FindObjectOfType<ObjectColor>().gameObject;

    }


    // Update is called once per frame
    void Update()
    {
        // WaitForSeconds runs on scaled time, so while timeScale is 0, the countdown, fuel and
        // fill coroutines all stall.
        if (gamestop_Check)
        {
            if (gamestop)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }

        }
        Txt_Coin.GetComponent<Text>().text = "" + PlayerPrefs.GetInt(AppConstants.Currency);
        // The fill shows the fraction of fuel left; for example, 40 / 100 gives 0.4.
        Img_Fuel.GetComponent<Image>().fillAmount = Current_Fuel / Total_Fuel;
        Txt_Total_Km.text = PlayerPrefs.GetInt(AppConstants.Total_Km) + "  KMH";

    }

    //ReSume
    public void ReSume()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        Pause_panal.SetActive(false);
        // Drops the canvas back below the 50 used while paused.
        GameObject.Find("Canvas").GetComponent<Canvas>().sortingOrder = 5;
        gamestop = false;
        print("Resume");
    }

    //ReStart
    public void ReStart()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        AdManager.VideoAds();
        gamestop = false;
        Application.LoadLevel("Car_Selection");
    }


    //Exit
    public void Exit()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        AdManager.VideoAds();
        gamestop = false;
        Application.LoadLevel("MainMenu");
        print("Exit");
    }


    /// <summary>
    /// light_On starts true, so the first call stops the siren.
    /// </summary>
    public void Light_On_Off()
    {
        if (light_On)
        {
            light_On = false;
            GameObject.Find("Cop-siren").GetComponent<AudioSource>().Stop();
        }
        else
        {
            light_On = true;
            GameObject.Find("Cop-siren").GetComponent<AudioSource>().Play();
        }
    }

    //Pause
    public void Show_Pause_panal()
    {

        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        Pause_panal.SetActive(true);
        GameObject.Find("Canvas").GetComponent<Canvas>().sortingOrder = 50;
        gamestop = true;
    }


    //Time
    public IEnumerator Time_Counter()
    {
        GameObject.Find("Txt_Time").GetComponent<Text>().text = "" + level_time;
        yield return new WaitForSeconds(1.0f);
        level_time = level_time - 1;
        if (level_time > 0)
        {
            StartCoroutine(Time_Counter());
        }
        else
        {
            Level_Faild.SetActive(true);
            gamestop = true;
        }

    }

    //Game Bar On 
    public void Parking_Bar_On()
    {
        // StopAllCoroutines stops every coroutine on this component, Fuel() too, so the timer and
        // the fuel are started again.
        StopAllCoroutines();
        StartCoroutine(Time_Counter());
        StartCoroutine(Fuel());
        Red_Bar.SetActive(true);
        // Started after the timer and fuel, so the StopAllCoroutines above does not cancel it.
        StartCoroutine(Fill_Effect());

    }

    //Game Bar Off
    public void Parking_Bar_Off()
    {
        StopAllCoroutines();
        StartCoroutine(Time_Counter());
        StartCoroutine(Fuel());
        Red_Bar.SetActive(false);
    }


    /// <summary>
    /// Fills Red_Bar from 0.1 to 1.0 in ten 0.1 s steps, then hides it and resets it to 0. After
    /// that it acts on Pic_Passenger.
    /// </summary>
    IEnumerator Fill_Effect()
    {
        float amount = 0.1f;
        for (int i = 0; i < 10; i++)
        {
            Red_Bar.GetComponent<Image>().fillAmount = amount;
            yield return new WaitForSeconds(0.1f);
            amount = amount + 0.1f;
        }
        Red_Bar.GetComponent<Image>().fillAmount = 1;
        Red_Bar.SetActive(false);
        Red_Bar.GetComponent<Image>().fillAmount = 0;
        if (Pic_Passenger)
        {
            print("Do it");

            Destroy(Ending_Point);

            GameObject.Find("Parking_Camera").gameObject.GetComponent<Camera>().enabled = true;
            Passegers_Tobe_Drop.gameObject.SetActive(true);
            for (int i = 0; i < Passegers_Tobe_Drop.transform.childCount; i++)
            {
                yield return new WaitForSeconds(1.0f);
                // Random.Range with int arguments excludes the upper bound, so each passenger
                // lands on Drop_Point0, Drop_Point1 or Drop_Point2.
                Passegers_Tobe_Drop.transform.GetChild(i).gameObject.transform.position = GameObject.Find("Drop_Point" + Random.Range(0, 3)).gameObject.transform.position;
                Passegers_Tobe_Drop.transform.GetChild(i).gameObject.SetActive(true);

            }
            if (GameManager.Instance.selected_Level == 4)
            {
                GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
                Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

            }
            else if (GameManager.Instance.selected_Level == 6)
            {
                GameObject.Find("Game_End").gameObject.transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
                Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

            }


            if (GameManager.Instance.selected_Level == 9)
            {
                GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
                Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

            }

            // This if is not chained to the checks above. Its else therefore runs for every level
            // except 10, including levels 4, 6 and 9. That else awards 50 to 99 coins, shows
            // Level_Complection, stops the game and writes the next level key.
            if (GameManager.Instance.selected_Level == 10)
            {
                GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
                Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

            }
            else
            {
                PlayerPrefs.SetInt(AppConstants.Currency, PlayerPrefs.GetInt(AppConstants.Currency) + Random.Range(50, 100));
                Level_Complection.SetActive(true);
                gamestop = true;

                PlayerPrefsX.SetBool("level" + (GameManager.Instance.selected_Level + 1), false);

            }
        }
        else
        {

            // On the first completed fill, Pic_Passenger is still false, so this fill starts the
            // pickup.
            StartCoroutine(Passenger_Pic());

        }



    }

    /// <summary>
    /// Sets Pic_Passenger first so the next Fill_Effect takes the drop branch. It then hides
    /// Parking_Point, freezes the car as kinematic, switches to the parking camera, and sets
    /// car_park so Passenger objects start walking. After 6 s it releases the car and shows
    /// Ending_Point. Parking_Point must be active, because it is found by name.
    /// </summary>
    IEnumerator Passenger_Pic()
    {
        Pic_Passenger = true;
        yield return new WaitForSeconds(0.0f);
        GameObject.Find("Parking_Point").SetActive(false);
        Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = true;
        GameObject.Find("Parking_Camera").gameObject.GetComponent<Camera>().enabled = true;
        GameManager.Instance.car_park = true;
        yield return new WaitForSeconds(6.0f);
        GameObject.Find("Parking_Camera").gameObject.GetComponent<Camera>().enabled = false;
        Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

        Ending_Point.SetActive(true);
    }

    /// <summary>
    /// Starts the countdown and fuel drain and unpauses the game.
    /// </summary>
    public void Btn_Ok()
    {
        GameObject.Find("Level_Objective").SetActive(false);
        StartCoroutine(Time_Counter());
        StartCoroutine(Fuel());
        gamestop = false;
    }

    /// <summary>
    /// Subtracts before waiting. From 100, the 100th call brings fuel to 0 and fails the level
    /// after its one-second wait. It keeps restarting itself after that, with fuel going below 0.
    /// </summary>
    public IEnumerator Fuel()
    {

        Current_Fuel = Current_Fuel - 1.0f;
        yield return new WaitForSeconds(1.0f);
        if (Current_Fuel <= 0.0f)
        {
            Level_Faild.SetActive(true);
            gamestop = true;
        }
        StartCoroutine(Fuel());

    }

    public void Fuel_Refill()
    {
        Fuel_Bar.SetActive(true);
        StartCoroutine(Fuel_Fill_Effect());

    }

    /// <summary>
    /// Freezes the car under the parking camera and fills Fuel_Bar in ten 0.2 s steps. It then
    /// refills Current_Fuel and hides the bar after 1 s. Levels 5 and 7 just release the car. Level
    /// 9 also shows the first child of End_Point, and level 10 the first child of Parking_Point.
    /// Every other level is completed here, with the same coin reward and next-level key as
    /// Fill_Effect.
    /// </summary>
    public IEnumerator Fuel_Fill_Effect()
    {
        Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = true;
        GameObject.Find("Parking_Camera").gameObject.GetComponent<Camera>().enabled = true;
        float amount = 0.1f;
        for (int i = 0; i < 10; i++)
        {
            Fuel_Bar.GetComponent<Image>().fillAmount = amount;
            yield return new WaitForSeconds(0.2f);
            amount = amount + 0.1f;
        }
        Fuel_Bar.GetComponent<Image>().fillAmount = 1;
        Current_Fuel = Total_Fuel;
        yield return new WaitForSeconds(1.0f);
        Fuel_Bar.SetActive(false);

        Fuel_Bar.GetComponent<Image>().fillAmount = 0;
        if (GameManager.Instance.selected_Level == 5)
        {
            GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
            Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

        }
        else if (GameManager.Instance.selected_Level == 7)
        {
            GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
            Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

        }
        else if (GameManager.Instance.selected_Level == 9)
        {
            GameObject.Find("End_Point").gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
            Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

        }
        else if (GameManager.Instance.selected_Level == 10)
        {
            GameObject.Find("Parking_Point").gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Parking_Camera").GetComponent<Camera>().enabled = false;
            Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = false;

        }
        else
        {
            PlayerPrefs.SetInt(AppConstants.Currency, PlayerPrefs.GetInt(AppConstants.Currency) + Random.Range(50, 100));
            Level_Complection.SetActive(true);
            PlayerPrefsX.SetBool("level" + (GameManager.Instance.selected_Level + 1), false);
            gamestop = true;
        }



    }
    public void Car_repair()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        // Only sets the flag on RCC_CarControllerV3, which acts on it.
        Car_Tobe_Used.GetComponent<RCC_CarControllerV3>().repairNow = true;
    }

    /// <summary>
    /// Task1 to Task4 each play the click sound and load the scene of the same name.
    /// </summary>
    public void Task1()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        Application.LoadLevel("Task1");
    }

    public void Task2()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        Application.LoadLevel("Task2");
    }

    public void Task3()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        Application.LoadLevel("Task3");
    }

    public void Task4()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
        Application.LoadLevel("Task4");
    }

    Transform carTransform;
    public void Respawn()
    {
        // carTransform refers to the car's own Transform, so the car keeps its rotation and x/z
        // and is lifted to y = 3.
        carTransform = Car_Tobe_Used.transform;
        print(carTransform.transform.localRotation.y);
        Car_Tobe_Used.transform.localRotation = carTransform.localRotation;
        Car_Tobe_Used.transform.position = new Vector3(carTransform.position.x, 3, carTransform.position.z);
    }

    /// <summary>
    /// The horn starts only when it is not already playing, so repeated presses do not restart the
    /// clip.
    /// </summary>
    public void Horn()
    {
        if (!GameObject.Find("Car-horn").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("Car-horn").GetComponent<AudioSource>().Play();
        }
    }



}
