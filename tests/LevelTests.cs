/*
 * Drives the game into a level, either through the menus or directly, with scripted commands:
 * clicks on named handlers, waits, moves, and entering and leaving zones. It then checks HUD text,
 * bars, cameras, panels, coins, time scale and saved flags. Started loads a level and presses OK,
 * which starts the clock and fuel drain, and ToTask goes on from level 1 into a task scene. Waits
 * add up within a test, and later tests reuse timings the earlier ones pin down, such as the 1.1 s
 * hold in a zone and the 6 s before the ending point appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J11-J22: a level and the tasks, reached from Splash and played with the player's
/// commands.</summary>
public class LevelTests : TestBase
{
    /// <summary>
    /// Each reader looks the object up by name on every call, so it sees whatever holds that name
    /// now, including an object in a freshly loaded scene.
    /// </summary>
    static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    static float Fill(string name) { return Obj(name).GetComponent<Image>().fillAmount; }
    static bool CameraOn(string name) { return Obj(name).GetComponent<Camera>().enabled; }

    /// <summary>
    /// Goes to the level in the given mode and dismisses the objective with OK; the countdown
    /// starts only then.
    /// </summary>
    static GamePlay Started(int level, string mood = "Mood_Free")
    {
        GamePlay gp = ToLevel(level, mood);
        Play("click GamePlay Btn_Ok");
        return gp;
    }

    [Fact]
    public void J11_LevelStartAndHud()
    {
        Player.Start();
        Play("wait 3.1");
        // False is what a completed level leaves behind (see J14) and what unlock_All writes, so
        // car 3 and level 2 are open for the selection below.
        PlayerPrefsX.SetBool("car3", false);
        PlayerPrefsX.SetBool("level2", false);
        // Traffic mode, two Next clicks to reach the third car, then level 2.
        Play("click main_menu_script Mood_Traffic", "wait 3.1", "click Car_Selection Btn_Next_Click", "click Car_Selection Btn_Next_Click",
            "click Car_Selection Goto_GamePlay", "wait 0.5", "click Level_Selection Btn_Next", "click Level_Selection SelectLevel 2", "wait 0.1");
        GameObject car = Obj("Car3");
        Assert.True(Obj("Env(Clone)").activeSelf);
        Assert.True(Obj("Traffic_Cars").activeSelf);
        Assert.False(Obj("Check_Points").activeSelf);
        Assert.True(car.activeSelf && !Obj("Car1").activeSelf);
        Assert.Same(car.transform, Object.FindObjectOfType<RCC_Camera>().playerCar);
        Assert.Same(car.transform, Object.FindObjectOfType<MapCanvasController>().playerTransform);
        Assert.Same(car.transform.GetChild(0).gameObject, Object.FindObjectOfType<ColorPicker>().receiver);
        // Before OK the clock shows nothing and the tank is full, so neither runs until the
        // objective is dismissed.
        Play("wait 2");
        Assert.Equal("", Text("Txt_Time"));
        Assert.Equal(1f, Fill("Img_Fuel"));

        PlayerPrefs.SetInt("currency", 75);
        Play("click GamePlay Btn_Ok");
        Assert.False(Obj("Level_Objective").activeSelf);
        Assert.Equal("100", Text("Txt_Time"));
        // 10.05 s after OK the clock has counted down 10, and 0.11 of fuel, eleven steps of 0.01,
        // is gone.
        Play("wait 10.05");
        Assert.Equal("90", Text("Txt_Time"));
        Assert.Equal(0.89f, Fill("Img_Fuel"), 0.001f);
        // The coin text shows the 75 set before OK; no distance has been driven yet.
        Assert.Equal("75", Text("Txt_Coin"));
        Assert.Equal("0  KMH", Text("Txt_Total_Km"));
    }

    [Fact]
    public void J11_DrivingModes()
    {
        Player.Start();
        // game_mood 3 shows the checkpoints without traffic.
        PlayerPrefs.SetInt("game_mood", 3);
        Engine.LoadScene(4);
        Assert.True(Obj("Check_Points").activeSelf);
        Assert.False(Obj("Traffic_Cars").activeSelf);
        // game_mood 1 shows neither checkpoints nor traffic.
        PlayerPrefs.SetInt("game_mood", 1);
        Engine.LoadScene(4);
        Assert.False(Obj("Check_Points").activeSelf);
        Assert.False(Obj("Traffic_Cars").activeSelf);
    }

    [Fact]
    public void J12_PauseAndLeave()
    {
        Started(1);
        // Paused 1.05 s in: the pause panel is up, the canvas is drawn at order 50 and time is
        // stopped.
        Play("wait 1.05", "click GamePlay Show_Pause_panal", "wait 0.1");
        Assert.True(Obj("Pause_panal").activeSelf);
        Assert.Equal(50, Obj("Canvas").GetComponent<Canvas>().sortingOrder);
        Assert.Equal(0f, Time.timeScale);
        // Three paused seconds leave the clock at 99.
        Play("wait 3");
        Assert.Equal("99", Text("Txt_Time"));
        // Resuming brings back order 5 and time scale 1, and one more second takes the clock to
        // 98.
        Play("click GamePlay ReSume", "wait 1");
        Assert.False(Obj("Pause_panal").activeSelf);
        Assert.Equal(5, Obj("Canvas").GetComponent<Canvas>().sortingOrder);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("98", Text("Txt_Time"));
        // Restart leads to Car_Selection; after the level scene is reloaded, Exit leads to
        // MainMenu.
        Play("click GamePlay ReStart");
        Assert.Equal("Car_Selection", Scenes.BuildList[Application.loadedLevel]);
        Engine.LoadScene(4);
        Play("click GamePlay Exit");
        Assert.Equal("MainMenu", Scenes.BuildList[Application.loadedLevel]);
    }

    [Fact]
    public void J12_RestartFromThePauseOpensTheShowroomRunning()
    {
        Started(1);
        // Restarting from the pause leaves the time scale at 1 in the showroom.
        Play("click GamePlay Show_Pause_panal", "wait 0.1", "click GamePlay ReStart");
        Assert.Equal("Car_Selection", Scenes.BuildList[Application.loadedLevel]);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J13_CarControls()
    {
        GamePlay gp = Started(1);
        AudioSource siren = Obj("Cop-siren").GetComponent<AudioSource>();
        // The first Light_On_Off stops the siren, and the second starts it again.
        Play("click GamePlay Light_On_Off");
        Assert.False(siren.isPlaying);
        Play("click GamePlay Light_On_Off", "click GamePlay Horn");
        Assert.True(siren.isPlaying);
        Assert.True(Obj("Car-horn").GetComponent<AudioSource>().isPlaying);
        // Respawn keeps the car's x and z and sets its height to 3.
        Play("move Cars 100 0 0", "move Car1 105 0 7", "click GamePlay Respawn");
        Assert.Equal(new Vector3(105, 3, 7), Obj("Car1").transform.position);
        // Inside the garage zone, repair sets repairNow on the car controller.
        Play("enter Garage_Range", "click GamePlay Car_repair");
        Assert.True(Obj("Car1").GetComponent<RCC_CarControllerV3>().repairNow);
        // Btn_Switch alternates between the steering wheel and the arrow controls, and the RCC
        // settings follow: no wheel or tilt steering with arrows, wheel steering with the wheel.
        Play("click Switch_Controls Btn_Switch");
        Assert.False(Obj("Steering").activeSelf);
        Assert.True(Obj("Arrow").activeSelf);
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
        Play("click Switch_Controls Btn_Switch");
        Assert.True(Obj("Steering").activeSelf);
        Assert.False(Obj("Arrow").activeSelf);
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
    }

    static void PickUp()
    {
        // The 1.1 s wait covers the parking hold, which J14 shows finishing between 0.5 and 1.1 s.
        Play("enter Parking_Point", "wait 1.1");
    }

    [Fact]
    public void J14_PickUpAndDropOffPassengers()
    {
        GamePlay gp = Started(1);
        // Half a second in the zone fills the red bar about half-way.
        Play("enter Parking_Point", "wait 0.5");
        Assert.True(Obj("Red_Bar").activeSelf);
        Assert.Equal(0.5f, Fill("Red_Bar"), 0.11f);
        // By 1.1 s the hold is over: the bar and the parking point are gone, the car is frozen as
        // kinematic, the parking camera is on, and Passenger2 walks under TraficAI.
        Play("wait 0.6");
        Assert.False(Obj("Red_Bar").activeSelf);
        Assert.False(Obj("Parking_Point").activeSelf);
        Assert.True(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Assert.True(CameraOn("Parking_Camera"));
        GameObject walker = Obj("Passenger2");
        Assert.Equal("walk", walker.GetComponent<Animation>().playing);
        Assert.True(walker.GetComponent<TraficAI>().enabled && walker.GetComponent<Collider>().enabled);
        // Reaching the walker destroys it, which the Unity-style bool test reads as false.
        Play("enter Passenger2", "wait 0.1");
        Assert.False(walker);
        // The ending point appears between 5.9 and 6.0 s after the passenger is reached; at that
        // moment the car is freed and the parking camera turned off.
        Play("wait 5.8");
        Assert.False(gp.Ending_Point.activeSelf);
        Play("wait 0.1");
        Assert.True(gp.Ending_Point.activeSelf);
        Assert.False(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Assert.False(CameraOn("Parking_Camera"));

        // 1.1 s at the ending point removes it and shows the passengers to drop; 3 s later the
        // dropped passenger stands at one of three spots, and the level is complete and paid,
        // level 2 is unlocked and time has stopped.
        Play("enter Ending_Point", "wait 1.1");
        Assert.False(gp.Ending_Point);
        Assert.True(gp.Passegers_Tobe_Drop.activeSelf);
        Assert.False(Obj("Dropped_Passenger3").activeSelf);
        Play("wait 3");
        GameObject dropped = Obj("Dropped_Passenger3");
        Assert.True(dropped.activeSelf);
        Assert.Contains(dropped.transform.position.x, new[] { 0f, 3f, 6f });
        Assert.True(gp.Level_Complection.activeSelf);
        Assert.InRange(Coins, 50, 99);
        Assert.False(PlayerPrefsX.GetBool("level2", true));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void J14_LeavingTheParkingZoneCancels()
    {
        Started(1);
        // Leaving at 0.5 s hides the bar; 1.5 s later the parking point is still there and the
        // parking camera never came on.
        Play("wait 1.05", "enter Parking_Point", "wait 0.5", "leave Parking_Point");
        Assert.False(Obj("Red_Bar").activeSelf);
        Play("wait 1.5");
        Assert.True(Obj("Parking_Point").activeSelf);
        Assert.False(CameraOn("Parking_Camera"));
        Assert.Equal("98", Text("Txt_Time"));
        // The fuel goes on draining a unit a second.
        float fuel = Fill("Img_Fuel");
        // Two seconds take 0.02 off the fill.
        Play("wait 2");
        Assert.Equal(fuel - 0.02f, Fill("Img_Fuel"), 0.001f);
    }

    [Fact]
    public void J14_Level6FreesTheCarAndShowsTheEnd()
    {
        GamePlay gp = Started(6);
        PickUp();
        // 6 s matches the wait for the ending point after pickup, and 4.2 s covers its 1.1 s hold
        // plus the 3 s drop-off.
        Play("wait 6", "enter Ending_Point", "wait 4.2");
        // Level 6 shows the end message on top of the usual completion, frees the car and opens
        // level 7.
        Assert.True(Obj("Game_End_Message").activeSelf);
        Assert.False(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Assert.False(CameraOn("Parking_Camera"));
        Assert.True(gp.Level_Complection.activeSelf);
        Assert.False(PlayerPrefsX.GetBool("level7", true));
    }

    [Fact]
    public void J14_Level10GivesNoReward()
    {
        GamePlay gp = Started(10);
        PickUp();
        Play("wait 6", "enter Ending_Point", "wait 4.2");
        Assert.True(Obj("Dropped_Passenger3").activeSelf);
        Assert.False(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Assert.False(CameraOn("Parking_Camera"));
        // Level 10 drops the passenger but shows no completion, pays nothing and leaves time
        // running.
        Assert.False(gp.Level_Complection.activeSelf);
        Assert.Equal(0, Coins);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J15_RefuellingCompletesLevel1()
    {
        GamePlay gp = Started(1);
        // One second at the fuel point, the bar is near half and the car frozen; by 3.1 s the bar
        // is gone, and level 1 counts as complete and paid, with level 2 unlocked.
        Play("enter Fuel_Point", "wait 1");
        Assert.True(Obj("Fuel_Bar").activeSelf);
        Assert.Equal(0.5f, Fill("Fuel_Bar"), 0.11f);
        Assert.True(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Play("wait 2.1");
        Assert.False(Obj("Fuel_Bar").activeSelf);
        Assert.True(gp.Level_Complection.activeSelf);
        Assert.InRange(Coins, 50, 99);
        Assert.False(PlayerPrefsX.GetBool("level2", true));
        Assert.Equal(0f, Time.timeScale);
    }

    [Theory]
    [InlineData(5, null)]
    [InlineData(9, "End_Marker")]
    [InlineData(10, "Parking_Marker")]
    public void J15_RefuellingCarriesOnInLevels5To10(int level, string shown)
    {
        // Levels 5, 9 and 10 refuel without completing: the car is freed, the parking camera off,
        // no coins paid; 9 and 10 also show the given marker, and for 5 no marker is checked.
        GamePlay gp = Started(level);
        Play("wait 0.5", "enter Fuel_Point", "wait 1");
        Assert.True(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Play("wait 2.1");
        Assert.False(gp.Level_Complection.activeSelf);
        Assert.False(gp.Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic);
        Assert.False(CameraOn("Parking_Camera"));
        Assert.Equal(0, Coins);
        // Full at 2.5 s, a unit gone at 3 s.
        Assert.Equal(0.99f, Fill("Img_Fuel"), 0.001f);
        if (shown != null) Assert.True(Obj(shown).activeSelf);
    }

    [Fact]
    public void J16_WaterClockAndFuelFail()
    {
        GamePlay gp = Started(1);
        // Water fails the level at once and stops time.
        Play("enter Water", "wait 0.1");
        Assert.True(gp.Level_Faild.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // ToLevel loads the level again, and the earlier failure is not shown; a 3 s clock fails
        // between 2.9 and 3.1 s.
        gp = ToLevel(1);
        gp.level_time = 3;
        Play("click GamePlay Btn_Ok", "wait 2.9");
        Assert.False(gp.Level_Faild.activeSelf);
        Play("wait 0.2");
        Assert.True(gp.Level_Faild.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        gp = ToLevel(1);
        // With the clock set far off, failure comes between 99.9 and 100.1 s, when a full tank at
        // 0.01 a second runs dry.
        gp.level_time = 1000;
        Play("click GamePlay Btn_Ok", "wait 99.9");
        Assert.False(gp.Level_Faild.activeSelf);
        Play("wait 0.2");
        Assert.True(gp.Level_Faild.activeSelf);
    }

    [Fact]
    public void J17_DrivingEarnsCoins()
    {
        GamePlay gp = Started(1, "Mood_CheckPoints");
        // 1500 units along z count as 1 in total_km and on the HUD.
        Play("move Car1 0 0 1500", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("total_km"));
        Assert.Equal("1  KMH", Text("Txt_Total_Km"));
        Assert.True(Obj("Check_Point1").activeSelf);
        Assert.False(Obj("Check_Point2").activeSelf);
        // Each pickup adds coins: checkpoint 5, box 10, brake cube 10, enemy 50, camera point 25;
        // the box and the checkpoint are removed from the scene, while the cube and the enemy are
        // only deactivated.
        Play("enter Check_Point1", "wait 0.1");
        Assert.Equal(5, Coins);
        Assert.True(Obj("Check_Point2").activeSelf);
        Play("enter Box", "wait 0.1");
        Assert.Equal(15, Coins);
        Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "Box" || o.name == "Check_Point1");
        // The brake cube and the enemy take effect with no wait and raise the task counters
        // Task1.box_Count and Task3.enemy_Count.
        Play("enter Brake_Cube");
        Assert.Equal(25, Coins);
        Assert.Equal(1, Task1.box_Count);
        Assert.False(Obj("Brake_Cube").activeSelf);
        Play("enter Enemy");
        Assert.Equal(75, Coins);
        Assert.Equal(1, Task3.enemy_Count);
        Assert.False(Obj("Enemy").activeSelf);
        Assert.True(Obj("Enemy_Cam").activeSelf);
        // The enemy camera goes off after about 5 s, as with Cam_Effect in J27.
        Play("wait 5.1");
        Assert.False(Obj("Enemy_Cam").activeSelf);

        // A camera point plays the shutter, switches to Screen_Cam and starts the fade; 0.1 s
        // later time runs at half speed, by 1.1 s the screen camera is off and the point gone, and
        // by 2.1 s full speed is back and the fade disabled.
        Play("enter Cam_Point");
        Assert.Equal(100, Coins);
        Assert.Equal(1, Task4.ScreenShort_Count);
        Assert.True(Obj("Digital-camera-shtter-sound").GetComponent<AudioSource>().isPlaying);
        Assert.True(CameraOn("Screen_Cam"));
        Assert.True(Object.FindObjectOfType<FadeIn>().enabled);
        Play("wait 0.1");
        Assert.Equal(0.5f, Time.timeScale);
        Play("wait 1");
        Assert.False(CameraOn("Screen_Cam"));
        Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "Cam_Point");
        Play("wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Object.FindObjectOfType<FadeIn>().enabled);
    }

    [Fact]
    public void J17_DrivingThroughZones()
    {
        GamePlay gp = Started(1);
        // The airport and city spawn zones each show their own area and hide the other.
        Play("enter Spawn_Airpot");
        Assert.True(gp.Airport.activeSelf);
        Assert.False(gp.City.activeSelf);
        Play("enter Spawn_City");
        Assert.False(gp.Airport.activeSelf);
        Assert.True(gp.City.activeSelf);
        // Inside Traffic the paths are hidden, and they come back on leaving.
        Play("enter Traffic");
        Assert.False(gp.Paths.activeSelf);
        Play("leave Traffic");
        Assert.True(gp.Paths.activeSelf);
        // The door rises from −1 to 2 over 2 s, so half-way at 1 s is −1 + 3 × 0.5 = 0.5; after
        // leaving, 2.1 s bring it back to −1.
        Play("enter Door_Range", "wait 1");
        Assert.Equal(0.5f, Obj("Door").transform.position.y, 0.05f);
        Play("wait 1.1");
        Assert.Equal(2f, Obj("Door").transform.position.y);
        Play("leave Door_Range", "wait 2.1");
        Assert.Equal(-1f, Obj("Door").transform.position.y);
        // The garage zone shows the repair button and the colour picker GUI only while the car is
        // inside.
        Play("enter Garage_Range");
        Assert.True(gp.Btn_Repair.activeSelf);
        Assert.True(Object.FindObjectOfType<DrawGUIOrderColorPicker>().enabled);
        Play("leave Garage_Range");
        Assert.False(gp.Btn_Repair.activeSelf);
        Assert.False(Object.FindObjectOfType<DrawGUIOrderColorPicker>().enabled);
    }

    [Fact]
    public void J18_TaskZones()
    {
        GamePlay gp = Started(1);
        // Leaving Task2 after 0.5 s, before the 1.1 s hold is over, clears the info text, and the
        // panel never opens.
        Play("enter Task2", "wait 0.5", "leave Task2");
        Assert.Equal("", gp.Txt_Info.text);
        Play("wait 1");
        Assert.False(gp.Panel_Task2.activeSelf);
        // Task3 sets its info text on entry and opens its panel after the hold with the red bar
        // hidden; leaving closes it, and re-entering then clicking loads the Task3 scene.
        Play("enter Task3");
        Assert.Equal("Task 3 play", gp.Txt_Info.text);
        Play("wait 1.1");
        Assert.True(gp.Panel_Task3.activeSelf);
        Assert.False(gp.Red_Bar.activeSelf);
        Play("leave Task3");
        Assert.False(gp.Panel_Task3.activeSelf);
        Play("enter Task3", "wait 1.1", "click GamePlay Task3");
        Assert.Equal("Task3", Scenes.BuildList[Application.loadedLevel]);
    }

    /// <summary>Level 1, into task N's zone and on to its scene.</summary>
    static T ToTask<T>(int n) where T : Object
    {
        // A task zone needs the same 1.1 s hold before its button is clicked, and the 0.1 s wait
        // comes before the task object is looked up.
        Started(1);
        Play("enter Task" + n, "wait 1.1", "click GamePlay Task" + n, "wait 0.1");
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void J19_Task1BreakTheBoxes()
    {
        Task1 task = ToTask<Task1>(1);
        Assert.Equal("Destroy 10 Box with in 100 Seconds!", task.txt_Obj.text);
        // Starting the task hides the objective and starts its 100 s clock, which reads 99 after
        // 1.05 s.
        Play("click Task1 Start_Task", "wait 1.05");
        Assert.False(task.Panel_Objective.activeSelf);
        Assert.Equal("99", task.Txt_Time.text);
        // Nine cubes leave the task open at 9/10; the tenth finishes it and stops time.
        for (int i = 0; i < 9; i++) Play("enter Brake_Cube");
        Play("wait 0.1");
        Assert.Equal("9/10", task.Txt_Box.text);
        Assert.False(task.Panel_Task_Finished.activeSelf);
        Play("enter Brake_Cube", "wait 0.1");
        Assert.True(task.Panel_Task_Finished.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // GoBackToGamePlay returns to the Level scene.
        Play("click Task1 GoBackToGamePlay");
        Assert.Equal("Level", Scenes.BuildList[Application.loadedLevel]);
    }

    [Fact]
    public void J19_Task1RoundsAndTimeOut()
    {
        Task1 task = ToTask<Task1>(1);
        string[] asked = new string[5];
        // The round carries across reloads of scene 14: targets go 10, 15, 20, 30 boxes and then
        // back to 10, with 10 s allowed per box.
        for (int i = 0; i < 5; i++)
        {
            asked[i] = task.txt_Obj.text;
            Engine.LoadScene(14);
            Play("wait 0.1");
            task = Object.FindObjectOfType<Task1>();
        }
        // Substring(8, 18) drops the 8-character "Destroy " and keeps count and time, such as "10
        // Box with in 100".
        Assert.Equal(new[] { "10 Box with in 100", "15 Box with in 150", "20 Box with in 200", "30 Box with in 300", "10 Box with in 100" },
            System.Array.ConvertAll(asked, a => a.Substring(8, 18)));
        // After five reloads the sixth round is on screen, the 15-box one, so its 150 s limit
        // fails between 149.9 and 150.1 s.
        Play("click Task1 Start_Task", "wait 149.9");
        Assert.False(task.Panel_Faild.activeSelf);
        Play("wait 0.2");
        Assert.True(task.Panel_Faild.activeSelf);
    }

    [Fact]
    public void J20_Task2DriveThroughEveryCheckpoint()
    {
        Task2 task = ToTask<Task2>(2);
        Play("click Task2 Start_Task");
        // All three speed checks are needed; the third finishes the task, hides the time image and
        // stops time.
        Play("enter Speed_Check1", "enter Speed_Check2", "wait 0.1");
        Assert.False(task.Panel_Task_Finished.activeSelf);
        Play("enter Speed_Check3", "wait 0.1");
        Assert.True(task.Panel_Task_Finished.activeSelf);
        Assert.False(Obj("Img_Time").activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // Reloaded with a 2 s limit, the task has failed by 2.1 s.
        Engine.LoadScene(15);
        task = Object.FindObjectOfType<Task2>();
        task.level_time = 2;
        Play("click Task2 Start_Task", "wait 2.1");
        Assert.True(task.Panel_Faild.activeSelf);
    }

    [Fact]
    public void J21_Task3DestroyTheEnemies()
    {
        Task3 task = ToTask<Task3>(3);
        Play("click Task3 Start_Task");
        // Two enemies show 2/3; after the third, the finish panel comes between 2.9 and 3.1 s
        // later.
        Play("enter Enemy", "enter Enemy", "wait 0.1");
        Assert.Equal("2/3", task.Txt_Box.text);
        Play("enter Enemy", "wait 2.9");
        Assert.False(task.Panel_Task_Finished.activeSelf);
        Play("wait 0.2");
        Assert.True(task.Panel_Task_Finished.activeSelf);
    }

    [Fact]
    public void J22_Task4SnapTheCameraPoints()
    {
        Task4 task = ToTask<Task4>(4);
        Play("click Task4 Start_Task");
        // Each camera point gets 1.1 s, the screen camera's spell seen in J17; after the third,
        // 3/3 shows but the finish panel waits, and within 3.5 s more it is up with the time image
        // hidden.
        for (int i = 0; i < 3; i++) Play("enter Cam_Point", "wait 1.1");
        Assert.Equal("3/3", task.Txt_Box.text);
        Assert.False(task.Panel_Task_Finished.activeSelf);
        Play("wait 3.5");
        Assert.True(task.Panel_Task_Finished.activeSelf);
        Assert.False(Obj("Img_Time").activeSelf);
    }
}
