/*
 * Holds string constants used as PlayerPrefs keys and values, read through the class name with no
 * instance needed. In the shown code, GamePlay reads Game_Mood and Total_Km as ints and both reads
 * and adds to Currency. The level-unlock key that GamePlay builds has the same form as the Level
 * constants.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

    public const string Car2 = "car2";
    public const string Car3 = "car3";
    public const string Car4 = "car4";
    public const string Car5 = "car5";
    public const string Car6 = "car6";
    public const string Car7 = "car7";
    public const string Car8 = "car8";
    public const string Car9 = "car9";
    public const string Car10 = "car10";

    /// <summary>
    /// GamePlay writes the key "level" + (selected_Level + 1) through PlayerPrefsX.SetBool. For
    /// example, finishing level 3 writes "level4", the same string as Level4.
    /// </summary>
    public const string Level2 = "level2";
    public const string Level3 = "level3";
    public const string Level4 = "level4";
    public const string Level5 = "level5";
    public const string Level6 = "level6";
    public const string Level7 = "level7";
    public const string Level8 = "level8";
    public const string Level9 = "level9";
    public const string Level10 = "level10";

    public const string Env_Mood = "env_mood";

    /// <summary>
    /// GamePlay.Awake reads this as an int. A value of 2 turns on the first child of City_Traffic,
    /// and 3 turns on Check_Points. A value of 1, or any other value, changes nothing.
    /// </summary>
    public const string Game_Mood = "game_mood";
    public const string Total_Km = "total_km";

    public const string omelete = "omelete";
    public const string lasagne = "lasagne";
    public const string pasta = "pasta";
    public const string sub = "sub";
    public const string egg = "egg";
    public const string pancake = "pancake";
    public const string breadsticks = "breadsticks";
    public const string applepie = "applepie";
    public const string cola = "cola";
    public const string jamslice = "jamslice";
    public const string strawberryshake = "strawberryshake";
    public const string strawberryshake2 = "strawberryshake2";
    public const string waffles = "waffles";
    public const string cookie = "cookie";
    public const string candy = "candy";
    public const string cake = "cake";
    public const string _1cupcake = "_1cupcake";
    public const string _2cupcake = "_2cupcake";
    public const string _3cupcake = "_3cupcake";
    public const string _5cupcake = "_5cupcake";
    public const string _7cupcake = "_7cupcake";
    public const string _8cupcake = "_8cupcake";
    public const string _9cupcake = "_9cupcake";

    /// <summary>
    /// Holds an int coin balance. GamePlay shows it every frame and adds Random.Range(50, 100),
    /// which is 50 to 99, each time a level is completed.
    /// </summary>
    public const string Currency = "currency";

    public const string RATING_DIALOG = "rating_dialog";
    public const string CHECK_ADS_FREE = "removeads";
    public const string Buy_All_Countiong = "All_Countiong";

    public const string Activity1 = "activity1";
    public const string Activity2 = "activity2";
    public const string Activity3 = "activity3";
    public const string Activity4 = "activity4";
    public const string Activity5 = "activity5";
    public const string Activity6 = "activity6";

    public const string GamePlay_Tutorial = "game_tutorial";
    public const string IS_FIRST_TIME = "isFirstTime";

}
