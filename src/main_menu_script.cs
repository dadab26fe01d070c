/*
 * Drives the main menu: sound toggle, dialogs, links and mode choices. Environment and
 * driving-mode picks are saved to PlayerPrefs as env_mood and game_mood. The driving-mode picks
 * then go through play, which shows loading, waits three seconds and loads Car_Selection
 * asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class main_menu_script : MonoBehaviour {

	public GameObject SoundON;
	public GameObject SoundOFF;
	public GameObject Loading;

    public string rateUS;
    public string moreFun;

    public GameObject Dialog_AdsPurchased;
	public GameObject Dialog_AdsNotPurchased;
	public GameObject Buy_Dialog;

    public static main_menu_script instanse;


    public GameObject Panel_Environment_Mood;
    public GameObject Panel_Driving_Mood;

    public Material day;
    public Material night;
    public Light light;


	// Use this for initialization
	void Start () {
        // Syncs the two sound buttons with the current global volume, so the menu matches a mute
        // set earlier.
        if (AudioListener.volume == 0)
        {
            SoundOFF.SetActive(true);
            SoundON.SetActive(false);
        }
        else {
            SoundOFF.SetActive(false);
            SoundON.SetActive(true);
        }

        

        CheckForBanner();
	}

    public void CheckForBanner() {
       
    }
    public void AdsPurchased()
    {
        Dialog_AdsPurchased.SetActive(true);
    }

    public void AdsNotPurchased()
    {
        Dialog_AdsNotPurchased.SetActive(true);
    }

    /// <summary>
    /// Hides all three dialogs at once, whichever one is open.
    /// </summary>
    public void Close_Dialogs(){
        Click_SOund();
        Dialog_AdsPurchased.SetActive(false);
        Dialog_AdsNotPurchased.SetActive(false);
        Buy_Dialog.SetActive(false);
    }

    public void play()
    {
        AdManager.Ads();
	    Loading.SetActive (true);
		StartCoroutine (Play_Button ());
        print("i am playin");
        // WaitForSeconds uses scaled time. If timeScale were still 0, the three-second wait in
        // Play_Button would never finish, so resetting it here lets the load proceed.
        Time.timeScale = 1;
    }
   

   	IEnumerator Play_Button()
	{
		Click_SOund ();
		yield return new WaitForSeconds(3f);
        yield return SceneManager.LoadSceneAsync("Car_Selection");
		
	}

    public void RateUS()
    {
        Click_SOund();
        Application.OpenURL(rateUS);
    }

    public void more()
    {
        Click_SOund();
        Application.OpenURL(moreFun);
    }

    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Despite its name, this unmutes: it sets volume to 1 and shows SoundON.
    /// </summary>
    public void SoundOFfBtn()
    {
		Click_SOund ();
        SoundOFF.SetActive(false);
        SoundON.SetActive(true);
        AudioListener.volume = 1;
    }
    /// <summary>
    /// Mutes by setting global volume to 0 and showing SoundOFF.
    /// </summary>
    public void SoundOn()
    {
		Click_SOund ();
        SoundOFF.SetActive(true);
        SoundON.SetActive(false);
        AudioListener.volume = 0;
    }

    public void Removeads()
    {
		Buy_Dialog.SetActive(false);
    }

	public void Show_Dialog(){
        Buy_Dialog.SetActive(true);
    }

    public void Show_Mood_Panel()
    {
        Panel_Environment_Mood.SetActive(true);
    }
	/// <summary>
	/// Easy and Hard run the same steps and save no difficulty value.
	/// </summary>
	public void Select_Easy_Mood()
	{
		Click_SOund ();
        play();
	}
	public void Select_Hard_Mood()
	{
		Click_SOund ();
        play();
    }

    public void Mood_Panel_Off(){
        Panel_Environment_Mood.SetActive(false);
    }

    public void Privacy_Link()
    {
        Click_SOund();
        Application.OpenURL("http://zalmebex.com/privacy.html");
    }

    public void Day() {
		
		print ("Din");
        // Saves 1 for day; Night saves 2. The skybox, sun and ambient colour change immediately in
        // this scene.
        PlayerPrefs.SetInt("env_mood", 1);
		RenderSettings.skybox = day;
		RenderSettings.sun = light;
		light.color = new Color(1f, 1f, 1f,1);
		RenderSettings.ambientSkyColor = Color.grey;
        Panel_Environment_Mood.SetActive(false);
    }

    public void Night()
    {
        print("Night");
        PlayerPrefs.SetInt("env_mood", 2);
		RenderSettings.skybox = night;
		RenderSettings.sun = light;
		light.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		RenderSettings.ambientSkyColor = Color.black;
        Panel_Environment_Mood.SetActive(false);
    }


    // Driving Mood Buttons

    public void Show_GameMood() {
        Panel_Driving_Mood.SetActive(true);
    }

    public void Mood_Free()
    {
        GameObject.Find("Selection_Sound").GetComponent<AudioSource>().Play();
        // Saves the driving modes as 1 for Free, 2 for Traffic and 3 for CheckPoints, then starts
        // play.
        PlayerPrefs.SetInt("game_mood", 1);
        Panel_Driving_Mood.SetActive(false);
        play();
    }

    public void Mood_Traffic()
    {
        GameObject.Find("Selection_Sound").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("game_mood", 2);
        Panel_Driving_Mood.SetActive(false);
        play();
    }

    public void Mood_CheckPoints()
    {
        GameObject.Find("Selection_Sound").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("game_mood", 3);
        Panel_Driving_Mood.SetActive(false);
        play();

    }

    ////// Sound fx

    public void Click_SOund()
    {
        // Needs an active scene object named Click_Sound that has an AudioSource; otherwise this
        // line throws.
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
    }

}
