/*
 * Holds the chosen car, level and control, plus ad counters, in one shared object.
 */
using UnityEngine;

public class GameManager {
  private static GameManager instance = null;

  public int selected_Car = 1;
  public bool car_park;
  public GameObject car;
  public int selected_Level;
	
  public int selected_Controll;
  public int AdsCount;
  public int AdLimit;
  public int VideoAds_Count;

  /// <summary>
  /// Private, so Instance is the only way to get one.
  /// </summary>
  GameManager() { }

  public static GameManager Instance {
    get {
      if (instance == null) {
        instance = new GameManager();
      }
      return instance;
    }
  }
}
