/*
 * Drives the menus and the showroom from the Splash scene with typed player commands and checks
 * scene indices, PlayerPrefs keys and UI objects between commands. Play runs "click <script>
 * <method> [arg]" and "wait <seconds>" commands in order, so each assertion sees the state at that
 * point in simulated time. ToMainMenu and ToShowroom wait just past each timed scene change before
 * returning. ShownChildren reports which direct children are active, which is how the visible car
 * or level panel is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>J1-J10: the menus and the showroom, played from Splash with the player's commands.</summary>
public class MenuTests : TestBase
{
    /// <summary>
    /// Obj uses LINQ First, so a name missing from the scene throws instead of returning null.
    /// </summary>
    static string Text(string name) { return Obj(name).GetComponent<Text>().text; }

    static void ToMainMenu()
    {
        Player.Start();
        // 3.1 seconds is just past the Splash switch: J1 still sees scene 0 at 2.9 and MainMenu at
        // 3.1.
        Play("wait 3.1");
    }

    static Car_Selection ToShowroom()
    {
        ToMainMenu();
        // Free mode goes through the Loading scene (index 1) and reaches the showroom (index 2)
        // near three seconds, as J4 shows, so a second 3.1 wait lands in Car_Selection.
        Play("click main_menu_script Mood_Free", "wait 3.1");
        return Object.FindObjectOfType<Car_Selection>();
    }

    [Fact]
    public void J1_SplashLocksOnFirstLaunchThenLoadsMainMenu()
    {
        Player.Start();
        Play("wait 2.9");
        Assert.Equal(0, Application.loadedLevel);
        // Range(2, 9) yields 2 to 10, giving car2 to car10, level2 to level10 and isFirstTime: 19
        // keys, each expected to be 1 after the first launch.
        string[] locked = Enumerable.Range(2, 9).SelectMany(n => new[] { "car" + n, "level" + n }).Append("isFirstTime").ToArray();
        Assert.All(locked, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
        Play("wait 0.2");
        Assert.Equal("MainMenu", Scenes.BuildList[Application.loadedLevel]);

        // A later launch keeps what was bought and won.
        PlayerPrefsX.SetBool("car2", false);
        // isFirstTime is already 1 now, so reloading Splash must leave car2 at the 0 just written
        // rather than locking it again.
        Engine.LoadScene(0);
        Play("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
    }

    [Fact]
    public void J2_SoundButtons()
    {
        ToMainMenu();
        Play("click main_menu_script SoundOn");
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Obj("SoundOFF").activeSelf);
        Assert.False(Obj("SoundON").activeSelf);
        // The icons follow the volume when the menu is entered again.
        Engine.LoadScene(1);
        Play("wait 0.1");
        Assert.True(Obj("SoundOFF").activeSelf);
        Play("click main_menu_script SoundOFfBtn");
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Obj("SoundON").activeSelf);
        Assert.False(Obj("SoundOFF").activeSelf);
    }

    [Fact]
    public void J3_DayAndNight()
    {
        ToMainMenu();
        main_menu_script menu = Object.FindObjectOfType<main_menu_script>();
        Play("click main_menu_script Show_Mood_Panel");
        Assert.True(menu.Panel_Environment_Mood.activeSelf);
        Play("click main_menu_script Night");
        Assert.Equal(2, PlayerPrefs.GetInt("env_mood"));
        Assert.Same(menu.night, RenderSettings.skybox);
        Assert.Same(menu.light, RenderSettings.sun);
        // Night dims the sun to half grey and the ambient to black, and stores env_mood 2. Day
        // stores 1 with a white sun and grey ambient.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), menu.light.color);
        Assert.Equal(Color.black, RenderSettings.ambientSkyColor);
        Assert.False(menu.Panel_Environment_Mood.activeSelf);
        Play("click main_menu_script Day");
        Assert.Equal(1, PlayerPrefs.GetInt("env_mood"));
        Assert.Same(menu.day, RenderSettings.skybox);
        Assert.Equal(Color.white, menu.light.color);
        Assert.Equal(Color.grey, RenderSettings.ambientSkyColor);
        Play("click main_menu_script Show_Mood_Panel", "click main_menu_script Mood_Panel_Off");
        Assert.False(menu.Panel_Environment_Mood.activeSelf);
    }

    [Fact]
    public void J4_DrivingModeShowsAnAdAndLoadsTheShowroom()
    {
        ToMainMenu();
        Play("click main_menu_script Show_GameMood");
        Assert.True(Obj("Panel_Driving_Mood").activeSelf);
        Play("click main_menu_script Mood_CheckPoints");
        Assert.Equal(3, PlayerPrefs.GetInt("game_mood"));
        Assert.False(Obj("Panel_Driving_Mood").activeSelf);
        Assert.True(Obj("Loading").activeSelf);
        // The engine log numbers interstitials within a test, so this is the first one shown. J9
        // later sees 1 and 2 after the mode choice's 0.
        Assert.Contains("interstitial 0", Log.ToString());
        Play("wait 2.9");
        Assert.Equal(1, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void J4_EasyAndHardModesPlayTheSameWay()
    {
        ToMainMenu();
        // Hard mode reaches the showroom like the other modes but never writes game_mood.
        Play("click main_menu_script Select_Hard_Mood", "wait 3.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(PlayerPrefs.HasKey("game_mood"));
    }

    [Fact]
    public void J5_LinksExitAndDialogs()
    {
        ToMainMenu();
        main_menu_script menu = Object.FindObjectOfType<main_menu_script>();
        Play("click main_menu_script RateUS", "click main_menu_script more", "click main_menu_script Privacy_Link");
        Assert.Contains("OpenURL " + menu.rateUS, Log.ToString());
        Assert.Contains("OpenURL " + menu.moreFun, Log.ToString());
        Assert.Contains("OpenURL http://zalmebex.com/privacy.html", Log.ToString());
        Play("click main_menu_script Show_Dialog");
        Assert.True(menu.Buy_Dialog.activeSelf);
        Play("click main_menu_script Removeads");
        Assert.False(menu.Buy_Dialog.activeSelf);
        // Both purchase dialogs stay open together with the buy dialog, so Close_Dialogs must hide
        // all three.
        Play("click main_menu_script AdsPurchased", "click main_menu_script AdsNotPurchased", "click main_menu_script Show_Dialog");
        Assert.True(menu.Dialog_AdsPurchased.activeSelf && menu.Dialog_AdsNotPurchased.activeSelf);
        Play("click main_menu_script Close_Dialogs");
        Assert.False(menu.Dialog_AdsPurchased.activeSelf || menu.Dialog_AdsNotPurchased.activeSelf || menu.Buy_Dialog.activeSelf);
        Play("click main_menu_script Exit");
        // Exit is seen through Engine.QuitRequested, because the engine records the request.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void J6_ShowroomShowsOneCarWithItsPrice()
    {
        Car_Selection showroom = ToShowroom();
        // Unlocks car4 only, so the walk below passes a locked car2 and an open car4.
        PlayerPrefsX.SetBool("car4", false);
        Assert.False(Obj("Lock").activeSelf);
        // selected_Car is 1-based while Char_Number is 0-based. After one Next, Char_Number 1
        // shows Car2 at $1000, so the price is 1000 times Char_Number.
        Assert.Equal(1, GameManager.Instance.selected_Car);
        Play("click Car_Selection Btn_Next_Click", "wait 0.1");
        Assert.Equal("$ 1000", Text("Lock"));
        Assert.False(Obj("Btn_Play").activeSelf);
        Assert.True(Obj("Btn_Buy").activeSelf);
        Assert.Equal(2, GameManager.Instance.selected_Car);
        Assert.Equal(new[] { "Car2" }, showroom.Cars.ShownChildren());
        Assert.Same(Obj("Car2").transform.GetChild(0).gameObject, Object.FindObjectOfType<ColorPicker>().receiver);
        Assert.Equal(1, Object.FindObjectOfType<SmoothCam>().count);
        // Two more Nexts reach Char_Number 3, car4, which was unlocked above, so Play replaces
        // Buy.
        Play("click Car_Selection Btn_Next_Click", "click Car_Selection Btn_Next_Click");
        Assert.False(Obj("Lock").activeSelf);
        Assert.False(Obj("Btn_Buy").activeSelf);
        Assert.True(Obj("Btn_Play").activeSelf);
        // From 3, four Backs give 2, 1, 0 and then wrap to 9. That yields $9000 and SmoothCam
        // count 9, which follows Char_Number.
        for (int i = 0; i < 4; i++) Play("click Car_Selection Btn_Back_Click");
        Assert.Equal(9, showroom.Char_Number);
        Assert.Equal("$ 9000", Text("Lock"));
        Assert.Equal(9, Object.FindObjectOfType<SmoothCam>().count);
        Play("click Car_Selection Btn_Next_Click");
        Assert.Equal(0, showroom.Char_Number);

        SmoothFollow follow = showroom.Cam.GetComponent<SmoothFollow>();
        string[] targets = new string[5];
        for (int i = 0; i < 5; i++)
        {
            // The camera target goes P2, P3, P1 and then stays on P1 for later presses, as the
            // expected array records.
            Play("click Car_Selection ChangeCamera");
            targets[i] = follow.target.name;
        }
        Assert.Equal(new[] { "P2", "P3", "P1", "P1", "P1" }, targets);

        PlayerPrefs.SetInt("currency", 420);
        // The currency label picks up a PlayerPrefs change within 0.04 seconds without any click.
        Play("wait 0.04");
        Assert.Equal("420", Text("currency_Text"));
    }

    [Fact]
    public void J7_BuyingACar()
    {
        Car_Selection showroom = ToShowroom();
        PlayerPrefs.SetInt("currency", 2500);
        // Char_Number 3 costs $3000, more than the 2500 held, so Buy opens the video dialog and
        // disables the colour picker GUI. Coins and the lock are left unchanged.
        Play("click Car_Selection Btn_Next_Click", "click Car_Selection Btn_Next_Click", "click Car_Selection Btn_Next_Click", "click Car_Selection Buy");
        Assert.True(Obj("Video_Dialog").activeSelf);
        Assert.False(Object.FindObjectOfType<DrawGUIOrderColorPicker>().enabled);
        Assert.Equal(2500, Coins);
        Assert.True(PlayerPrefsX.GetBool("car4", true));
        Play("click Car_Selection Close_dialog");
        Assert.False(Obj("Video_Dialog").activeSelf);
        Assert.True(Object.FindObjectOfType<DrawGUIOrderColorPicker>().enabled);

        // Car3 costs 2000: 2500 - 2000 = 500. It is unlocked, and the showroom scene reloads.
        Play("click Car_Selection Btn_Back_Click", "click Car_Selection Buy");
        Assert.Equal(500, Coins);
        Assert.False(PlayerPrefsX.GetBool("car3", true));
        // A destroyed UnityEngine.Object converts to false, so this proves the old showroom
        // instance went with the reload. The new instance starts again at Char_Number 0.
        Assert.False(showroom);
        Car_Selection reloaded = Object.FindObjectOfType<Car_Selection>();
        Assert.Equal(0, reloaded.Char_Number);
        Play("click Car_Selection Btn_Next_Click", "click Car_Selection Btn_Next_Click");
        Assert.False(Obj("Lock").activeSelf);
        Assert.True(Obj("Btn_Play").activeSelf);
    }

    [Fact]
    public void J7_J10_ALockedCarOrLevelCannotBePlayed()
    {
        ToShowroom();
        // One Next selects the locked car2, so Goto_GamePlay leaves the scene unchanged. Going
        // back to car1 then loads Level.
        Play("click Car_Selection Btn_Next_Click", "click Car_Selection Goto_GamePlay");
        Assert.Equal("Car_Selection", Scenes.BuildList[Application.loadedLevel]);
        Play("click Car_Selection Btn_Back_Click", "click Car_Selection Goto_GamePlay", "wait 0.5");
        Assert.Equal("Level", Scenes.BuildList[Application.loadedLevel]);
        // Level2 is still locked, so SelectLevel 2 stays on Level, while level 1 loads Level1.
        Play("click Level_Selection Btn_Next", "click Level_Selection SelectLevel 2");
        Assert.Equal("Level", Scenes.BuildList[Application.loadedLevel]);
        Play("click Level_Selection Btn_Back", "click Level_Selection SelectLevel 1");
        Assert.Equal("Level1", Scenes.BuildList[Application.loadedLevel]);
    }

    [Fact]
    public void J8_RewardedVideoAddsCoinsThroughTheEvent()
    {
        ToShowroom();
        // Car2 costs $1000 and no coins were given, so Buy opens the video dialog.
        Play("click Car_Selection Btn_Next_Click", "click Car_Selection Buy");
        // Purpose 1 closes the dialog and pays 50 coins.
        Play("click RewardedVideoHelper watchVideoWithPurpose 1");
        Assert.False(Obj("Video_Dialog").activeSelf);
        Assert.Equal(50, Coins);
        Assert.Contains("rewarded video 0", Log.ToString());

        int extraTime = 0;
        // Purpose 2 raises onRewardExtraTime once. Purpose 9 is out of range, so it only logs a
        // message and pays nothing.
        RewardedVideoHelper.RewardExtraTime onExtraTime = () => extraTime++;
        RewardedVideoHelper.onRewardExtraTime += onExtraTime;
        Play("click RewardedVideoHelper watchVideoWithPurpose 2", "click RewardedVideoHelper watchVideoWithPurpose 9");
        // The event is static and TestBase does not clear it, so the handler is removed before the
        // counts are checked.
        RewardedVideoHelper.onRewardExtraTime -= onExtraTime;
        Assert.Equal(1, extraTime);
        Assert.Equal(50, Coins);
        Assert.Contains("Please select the number within range", Log.ToString());
    }

    [Fact]
    public void J9_LeavingTheShowroom()
    {
        ToShowroom();
        DrawGUIOrderColorPicker picker = Object.FindObjectOfType<DrawGUIOrderColorPicker>();
        Play("click Car_Selection Goto_GamePlay");
        Assert.False(picker.enabled);
        Assert.Contains("interstitial 1", Log.ToString());
        Assert.Equal("Level", Scenes.BuildList[Application.loadedLevel]);
        // The previous click left the Level scene, so the showroom (index 2) is loaded directly to
        // test its main-menu button.
        Engine.LoadScene(2);
        Play("click Car_Selection Goto_MainMenu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("interstitial 2", Log.ToString());
    }

    [Fact]
    public void J10_LevelSelection()
    {
        ToShowroom();
        // Opens level3 while level2 stays locked, so both lock states appear on the selection
        // screen.
        PlayerPrefsX.SetBool("level3", false);
        Play("click Car_Selection Goto_GamePlay", "wait 0.1");
        Assert.False(Obj("Lock3").activeSelf);
        Assert.True(Obj("Btn_3").GetComponent<Image>().enabled);
        Assert.True(Obj("Btn_3").GetComponent<Button>().interactable);
        Assert.True(Obj("Lock2").activeSelf);
        Assert.False(Obj("Btn_2").GetComponent<Button>().interactable);
        // After 0.3 more seconds only Panel_Level1 is shown. Back wraps to Panel_Level10, and Next
        // wraps to 1 again.
        Play("wait 0.3");
        GameObject levels = Object.FindObjectOfType<Level_Selection>().Levels;
        Assert.Equal(new[] { "Panel_Level1" }, levels.ShownChildren());
        Play("click Level_Selection Btn_Back");
        Assert.Equal(new[] { "Panel_Level10" }, levels.ShownChildren());
        Play("click Level_Selection Btn_Next");
        Assert.Equal(new[] { "Panel_Level1" }, levels.ShownChildren());
        // Two Nexts bring the Level3 panel up, and SelectLevel 3 stores selected_Level 3 and loads
        // Level3.
        Play("click Level_Selection Btn_Next", "click Level_Selection Btn_Next", "click Level_Selection SelectLevel 3");
        Assert.Equal(3, GameManager.Instance.selected_Level);
        Assert.Equal("Level3", Scenes.BuildList[Application.loadedLevel]);
        Engine.LoadScene(3);
        // Goto_MainMenu on Level_Selection returns to Car_Selection, not to MainMenu.
        Play("click Level_Selection Goto_MainMenu");
        Assert.Equal("Car_Selection", Scenes.BuildList[Application.loadedLevel]);
    }
}

static class Shown
{
    /// <summary>The names of the children shown.</summary>
    public static string[] ShownChildren(this GameObject parent)
    {
        // Only direct children are listed, in transform order, and activeSelf is checked, so a
        // child whose parent is inactive still counts as shown.
        return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject).Where(o => o.activeSelf).Select(o => o.name).ToArray();
    }
}
