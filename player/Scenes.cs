// The player's scene builders: what each scene of the build list holds, the objects its scripts look
// up by name or type and those their inspector fields name. Art and sounds are blank placeholders.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>
    /// Same order as Register, so the build indices run Splash 0, MainMenu 1, Car_Selection 2,
    /// Level 3, Level1 to Level10 at 4 to 13, and Task1 to Task4 at 14 to 17.
    /// </summary>
    public static readonly string[] BuildList =
    {
        "Splash", "MainMenu", "Car_Selection", "Level",
        "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10",
        "Task1", "Task2", "Task3", "Task4",
    };

    /// <summary>
    /// The canvas made by the latest Canvas() call. UI objects are parented to it, so each builder
    /// must call Canvas() before making them.
    /// </summary>
    static GameObject canvas;

    /// <summary>
    /// Each AddScene call takes the next index, so this order fixes the indices that
    /// Engine.LoadScene(int) uses.
    /// </summary>
    public static void Register()
    {
        // Clearing first lets Register run on every start without duplicating scenes.
        Engine.ClearScenes();
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Car_Selection", CarSelection);
        Engine.AddScene("Level", LevelSelection);
        // The lambda drops Gameplay's return value to fit Action; all ten levels share one layout.
        for (int n = 1; n <= 10; n++) Engine.AddScene("Level" + n, () => Gameplay());
        Engine.AddScene("Task1", Task1Scene);
        Engine.AddScene("Task2", Task2Scene);
        Engine.AddScene("Task3", Task3Scene);
        Engine.AddScene("Task4", Task4Scene);
    }

    /// <summary>
    /// The parent is set before SetActive. An object made inactive under a shown parent is hidden
    /// itself, while one made active under a hidden parent is active but not active in the
    /// hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>A button that the game's code hides or disables, with the call its OnClick makes.</summary>
    static GameObject Calls(GameObject button, string target, string method, object argument = null)
    {
        // Player.Click finds buttons by these three values and refuses a tap when every matching
        // button is hidden or not interactable.
        OnClick call = button.AddComponent<OnClick>();
        call.target = target;
        call.method = method;
        call.argument = argument;
        return button;
    }

    /// <summary>A trigger the car can drive into.</summary>
    static GameObject Zone(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        // Player.Trigger needs an active zone with an enabled collider; the BoxCollider added here
        // starts enabled.
        GameObject go = Make(name, parent, active);
        go.tag = tag;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static void Sounds(params string[] names)
    {
        // Every scene that calls Sounds gets these two root sources ahead of any extra names.
        Add<AudioSource>("Click_Sound");
        Add<AudioSource>("Selection_Sound");
        foreach (string name in names) Add<AudioSource>(name);
    }

    static GameObject Canvas()
    {
        canvas = Make("Canvas");
        // Each call makes a new root Canvas and replaces the shared field.
        canvas.AddComponent<Canvas>().sortingOrder = 5;
        return canvas;
    }

    static void Splash()
    {
        // Scene 0, which Player.Start loads. It holds one root object carrying the Splash and
        // LockInApps scripts.
        GameObject splash = Make("Splash");
        splash.AddComponent<Splash>();
        splash.AddComponent<LockInApps>();
    }

    static void MainMenu()
    {
        Sounds();
        Canvas();
        main_menu_script menu = Add<main_menu_script>("main_menu_script");
        // The sound toggles start shown; Loading, the two dialogs, Buy_Dialog and the two mood
        // panels start hidden.
        menu.SoundON = Make("SoundON", canvas);
        menu.SoundOFF = Make("SoundOFF", canvas);
        menu.Loading = Make("Loading", canvas, false);
        menu.rateUS = "market://details?id=com.example.taxi";
        menu.moreFun = "market://search?q=pub:Example";
        menu.Dialog_AdsPurchased = Make("Dialog_AdsPurchased", canvas, false);
        menu.Dialog_AdsNotPurchased = Make("Dialog_AdsNotPurchased", canvas, false);
        menu.Buy_Dialog = Make("Buy_Dialog", canvas, false);
        menu.Panel_Environment_Mood = Make("Panel_Environment_Mood", canvas, false);
        menu.Panel_Driving_Mood = Make("Panel_Driving_Mood", canvas, false);
        menu.day = new Material("Day");
        menu.night = new Material("Night");
        // The materials and the light are named placeholders with nothing drawn.
        menu.light = Add<Light>("Directional Light");
    }

    static void CarSelection()
    {
        Sounds();
        Canvas();
        GameObject env = Make("Env");
        // Env and its Showroom child are built in the scene and then turned into a prefab, so only
        // a copy made by Instantiate appears among the scene objects.
        Make("Showroom", env);
        Car_Selection selection = Add<Car_Selection>("Car_Selection");
        selection.Env = Engine.Prefab(env);
        selection.Cars = Make("Cars");
        // Car1 to Car10 sit under Cars, each with a Body child; the same array is given to
        // SmoothCam below.
        GameObject[] cars = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            cars[i] = Make("Car" + (i + 1), selection.Cars);
            Make("Body", cars[i]);
        }
        // Btn_Buy and Btn_Play record calls on Car_Selection, so taps calling Buy and
        // Goto_GamePlay are refused whenever these buttons are hidden.
        selection.Btn_Buy = Calls(Make("Btn_Buy", canvas), "Car_Selection", "Buy");
        // Lock and currency_Text carry Text components but are handed over as GameObjects.
        selection.Lock = Add<Text>("Lock", canvas).gameObject;
        selection.Btn_Play = Calls(Make("Btn_Play", canvas), "Car_Selection", "Goto_GamePlay");
        selection.currency_Text = Add<Text>("currency_Text", canvas).gameObject;
        selection.Loading = Make("Loading", canvas, false);
        selection.Video_Dialog = Make("Video_Dialog", canvas, false);
        // Cam has a camera but no tag, so Camera.main resolves to Main Camera below.
        selection.Cam = Make("Cam");
        selection.Cam.AddComponent<Camera>();
        selection.Cam.AddComponent<SmoothFollow>();
        // P1, P2 and P3 stand at x = -4, 0 and 4 (for i = 1, 4 * (1 - 2) = -4), one unit up and
        // six units back.
        for (int i = 1; i <= 3; i++) Make("P" + i).transform.position = new Vector3(4 * (i - 2), 1, -6);
        GameObject main = Make("Main Camera");
        // Tagged MainCamera and enabled, so it is what Camera.main returns in this scene.
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        SmoothCam smooth = main.AddComponent<SmoothCam>();
        smooth.selectAnimal = cars;
        smooth.distance = 6;
        smooth.height = 2;
        smooth.positionDamping = 2;
        smooth.rotationDamping = 2;
        smooth.speed = 5;
        smooth.rotationSpeed = 30;
        ColorPickerObject();
        Make("RewardedVideoHelper").AddComponent<RewardedVideoHelper>();
    }

    /// <summary>
    /// The car selection and every gameplay scene get this object.
    /// </summary>
    static void ColorPickerObject()
    {
        GameObject picker = Make("ColorPicker");
        picker.AddComponent<ColorPicker>();
        picker.AddComponent<DrawGUIOrderColorPicker>();
    }

    static void LevelSelection()
    {
        // No Sounds call here, so the level selection has no Click_Sound or Selection_Sound
        // object.
        Canvas();
        Level_Selection selection = Add<Level_Selection>("Level_Selection");
        selection.Loading = Make("Loading", canvas, false);
        selection.Levels = Make("Levels", canvas);
        for (int n = 1; n <= 10; n++)
        {
            GameObject panel = Make("Panel_Level" + n, selection.Levels);
            // Each Btn_n records SelectLevel with the int n, which Player.Click compares as text.
            GameObject button = Calls(Make("Btn_" + n, panel), "Level_Selection", "SelectLevel", n);
            Image image = button.AddComponent<Image>();
            Button press = button.AddComponent<Button>();
            // Level 1 stays open. For the others the image is disabled, the button is not
            // interactable and a Lock object is added, so "click Level_Selection SelectLevel 2" is
            // refused while Btn_2 is not interactable.
            if (n == 1) continue;
            image.enabled = false;
            press.interactable = false;
            Make("Lock" + n, panel);
        }
    }

    /// <summary>The layout shared by Level1-Level10 and the task scenes.</summary>
    static GamePlay Gameplay()
    {
        // Three extra sound sources beyond the two shared ones.
        Sounds("Cop-siren", "Car-horn", "Digital-camera-shtter-sound");
        // The siren is found by name among the objects just made and starts playing while the
        // scene is built.
        GameObject.Find("Cop-siren").GetComponent<AudioSource>().Play();
        Canvas();
        GameObject env = Make("Env");
        Make("City", env);
        Make("Airport", env);
        // Traffic_Cars starts hidden under City_Traffic.
        Make("Traffic_Cars", Make("City_Traffic", env), false);
        Make("Paths", env);

        GamePlay gp = Add<GamePlay>("GamePlay");
        // Env becomes a prefab only after its children exist, so City, Airport, City_Traffic and
        // Paths all leave the scene with it.
        gp.Env = Engine.Prefab(env);
        gp.Cars = Make("Cars");
        for (int i = 1; i <= 10; i++)
        {
            // Ten hidden cars tagged Player. Player.Trigger looks for an active one, so enter and
            // leave report no car until one of them is shown.
            GameObject car = Make("Car" + i, gp.Cars, false);
            car.tag = "Player";
            car.AddComponent<BoxCollider>();
            car.AddComponent<Rigidbody>();
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<Car>();
            Add<ObjectColor>("Paint", car);
        }
        // The ending zone and its marker start hidden, so entering Ending_Point is refused until
        // it is shown.
        gp.Ending_Point = Zone("Ending_Point", active: false);
        Make("Ending_Marker", gp.Ending_Point, false);
        gp.Pause_panal = Make("Pause_panal", canvas, false);
        gp.Level_Faild = Make("Level_Faild", canvas, false);
        gp.Level_Complection = Make("Level_Complection", canvas, false);
        gp.Red_Bar = Add<Image>("Red_Bar", canvas, false).gameObject;
        gp.Fuel_Bar = Add<Image>("Fuel_Bar", canvas, false).gameObject;
        gp.Water = Zone("Water", "Water");
        gp.Passegers_Tobe_Drop = Make("Passegers_Tobe_Drop", null, false);
        for (int i = 1; i <= 3; i++) Make("Dropped_Passenger" + i, gp.Passegers_Tobe_Drop, false);
        gp.Txt_Coin = Add<Text>("Txt_Coin", canvas).gameObject;
        gp.Img_Fuel = Add<Image>("Img_Fuel", canvas).gameObject;
        // Both the Check_Points parent and each Check_Point zone start hidden, so a checkpoint
        // takes triggers only once both are shown.
        gp.Check_Points = Make("Check_Points", null, false);
        gp.Check_Points.AddComponent<Check_Points>();
        for (int i = 1; i <= 3; i++) Zone("Check_Point" + i, "Check_Point", gp.Check_Points, false);
        gp.Txt_Info = Add<Text>("Txt_Info", canvas);
        gp.Txt_Total_Km = Add<Text>("Txt_Total_Km", canvas);
        gp.Panel_Task1 = Make("Panel_Task1", canvas, false);
        gp.Panel_Task2 = Make("Panel_Task2", canvas, false);
        gp.Panel_Task3 = Make("Panel_Task3", canvas, false);
        gp.Panel_Task4 = Make("Panel_Task4", canvas, false);
        GameObject[] taskPanels = { gp.Panel_Task1, gp.Panel_Task2, gp.Panel_Task3, gp.Panel_Task4 };
        // Btn_Task i is itself active but sits in the hidden Panel_Task i, so a tap calling
        // GamePlay Task i is refused until that panel shows.
        for (int i = 1; i <= 4; i++) Calls(Make("Btn_Task" + i, taskPanels[i - 1]), "GamePlay", "Task" + i);
        // Btn_Repair starts hidden, so taps calling Car_repair are refused until it shows.
        gp.Btn_Repair = Calls(Make("Btn_Repair", canvas, false), "GamePlay", "Car_repair");
        Add<Text>("Txt_Time", canvas);
        Make("Btn_Ok", Make("Level_Objective", canvas));

        GameObject rccCamera = Make("RCC_Car Camera");
        // The only enabled camera tagged MainCamera, since Parking_Camera and Screen_Cam start
        // disabled.
        rccCamera.tag = "MainCamera";
        rccCamera.AddComponent<Camera>();
        rccCamera.AddComponent<RCC_Camera>();
        Add<Camera>("Parking_Camera").enabled = false;
        Add<Camera>("Screen_Cam").enabled = false;
        Make("Map").AddComponent<MapCanvasController>();
        ColorPickerObject();

        // Parking_Point is a zone with a hidden marker. End_Point and Game_End are plain objects
        // without colliders, so enter on them is refused.
        Make("Parking_Marker", Zone("Parking_Point"), false);
        Make("End_Marker", Make("End_Point"), false);
        Make("Game_End_Message", Make("Game_End"), false);
        // Drop_Point0 to Drop_Point2 stand at x = 0, 3 and 6, twenty units ahead.
        for (int i = 0; i < 3; i++) Make("Drop_Point" + i).transform.position = new Vector3(3 * i, 0, 20);
        // Each passenger is a zone with its script, an Animation and a TraficAI that starts
        // disabled.
        for (int i = 1; i <= 3; i++)
        {
            GameObject passenger = Zone("Passenger" + i);
            passenger.AddComponent<Passenger>();
            passenger.AddComponent<Animation>();
            passenger.AddComponent<TraficAI>().enabled = false;
        }
        for (int i = 1; i <= 4; i++) Zone("Task" + i);
        Zone("Box", "Box");
        // A single Brake_Cube at the root in every gameplay scene; Task1 adds thirty more of the
        // same name.
        Zone("Brake_Cube", "Exploder").AddComponent<Exploder.ExploderObject>();
        // A root Enemy with its own hidden Enemy_Cam, present in every gameplay scene.
        EnemyZone(null);
        Zone("Spawn_Airpot");
        Zone("Spawn_City");
        Zone("Traffic", "Traffic");
        Zone("Door_Range");
        Make("Door").transform.position = new Vector3(0, -1, 30);
        Zone("Garage_Range");
        Zone("Cam_Point", "Cam_Point");
        Zone("Fuel_Point");

        // The flash image's FadeIn is configured but disabled, so it gets no Update until it is
        // enabled.
        FadeIn flash = Add<Image>("Flash", canvas).gameObject.AddComponent<FadeIn>();
        flash.time = 1;
        flash.alphaVal = 1;
        flash.enabled = false;
        Switch_Controls controls = Add<Switch_Controls>("Switch_Controls");
        // Steering starts shown and Arrow hidden.
        controls.Steering = Make("Steering", canvas);
        controls.Arrow = Make("Arrow", canvas, false);
        RealDayTimeScript daylight = Add<RealDayTimeScript>("RealDayTimeScript");
        daylight.DaySkyBox = new Material("DaySky");
        daylight.EveningSkyBox = new Material("EveningSky");
        daylight.NightSkyBoxSkyBox = new Material("NightSky");
        daylight.Sun = Add<Light>("Sun");
        // Returned so that the task scenes can build on the same layout.
        return gp;
    }

    /// <summary>An enemy with the exploder and its own orbit camera beside it.</summary>
    static void EnemyZone(GameObject parent)
    {
        // Untagged, and placed under the given parent, or at the root for null.
        GameObject enemy = Zone("Enemy", "Untagged", parent);
        enemy.AddComponent<Exploder.ExploderObject>();
        Enemy script = enemy.AddComponent<Enemy>();
        // Enemy_Cam is always a hidden root object, even when the enemy has a parent.
        script.Cam = Make("Enemy_Cam", null, false);
        script.Cam.AddComponent<Camera>();
        script.Cam.AddComponent<RCC_CameraOrbit>();
    }

    /// <summary>A task's script object with its texts and panels.</summary>
    static T Task<T>(string name) where T : MonoBehaviour
    {
        // The gameplay layout comes first; it also sets canvas, to which the texts and panels
        // below are parented.
        Gameplay();
        T task = Add<T>(name);
        // dynamic binds these five fields by name when the code runs, so every task type T needs
        // fields of these names and matching types, or a RuntimeBinderException is thrown.
        dynamic fields = task;
        fields.Txt_Time = Add<Text>("Txt_Task_Time", canvas);
        fields.Txt_Box = Add<Text>("Txt_Box", canvas);
        fields.Panel_Objective = Make("Panel_Objective", canvas);
        fields.Panel_Task_Finished = Make("Panel_Task_Finished", canvas, false);
        fields.Panel_Faild = Make("Panel_Faild", canvas, false);
        return task;
    }

    static void Task1Scene()
    {
        Task1 task = Task<Task1>("Task1");
        task.txt_Obj = Add<Text>("Txt_Obj", canvas);
        GameObject cubes = Make("Brake_Cubes");
        // Thirty more Brake_Cube zones under Brake_Cubes. With the root one from Gameplay there
        // are 31 of that name, and Player's Named picks the root one, made first, while it is
        // active.
        for (int i = 0; i < 30; i++) Zone("Brake_Cube", "Exploder", cubes).AddComponent<Exploder.ExploderObject>();
    }

    static void Task2Scene()
    {
        Task<Task2>("Task2");
        GameObject counter = Make("Speed_Check_Counter");
        counter.AddComponent<Speed_Check_Counter>();
        // Three speed checks tagged Check_Point, active from the start under an active parent,
        // unlike the hidden Check_Points ones.
        for (int i = 1; i <= 3; i++) Zone("Speed_Check" + i, "Check_Point", counter);
        Add<Image>("Img_Time", canvas);
    }

    static void Task3Scene()
    {
        // total_Enemies matches the three enemies added here; the Enemy from Gameplay makes a
        // fourth object of that name.
        Task<Task3>("Task3").total_Enemies = 3;
        GameObject enemies = Make("Enemies");
        for (int i = 0; i < 3; i++) EnemyZone(enemies);
    }

    static void Task4Scene()
    {
        // Total_ScreenShort is 3, for the three Cam_Point zones added here; with Gameplay's root
        // Cam_Point there are four of that name.
        Task<Task4>("Task4").Total_ScreenShort = 3;
        GameObject points = Make("Cam_Points");
        for (int i = 0; i < 3; i++) Zone("Cam_Point", "Cam_Point", points);
        Add<Image>("Img_Time", canvas);
    }
}

/// <summary>The call a button's OnClick makes, recorded by the layout for the player's taps.</summary>
public class OnClick : Component
{
    /// <summary>
    /// target is an object's name, and method is a public method of one of that object's scripts.
    /// </summary>
    public string target, method;
    /// <summary>
    /// Null when the call takes no argument; compared with a tap's argument as invariant text.
    /// </summary>
    public object argument;
}
