/*
 * On first run sets the car2 to car10 and level2 to level10 preference keys to true. A run counts
 * as first when "isFirstTime" is missing or false. Setting "isFirstTime" to true afterwards makes
 * later starts skip this block.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!PlayerPrefsX.GetBool("isFirstTime",false))
		{
			PlayerPrefsX.SetBool ("car2", true);
			PlayerPrefsX.SetBool ("car3", true);
			PlayerPrefsX.SetBool ("car4", true);
			PlayerPrefsX.SetBool ("car5", true);
			PlayerPrefsX.SetBool ("car6", true);
			PlayerPrefsX.SetBool ("car7", true);
			PlayerPrefsX.SetBool ("car8", true);
			PlayerPrefsX.SetBool ("car9", true);
			PlayerPrefsX.SetBool ("car10", true);
			PlayerPrefsX.SetBool ("level2", true);
			PlayerPrefsX.SetBool ("level3", true);
			PlayerPrefsX.SetBool ("level4", true);
			PlayerPrefsX.SetBool ("level5", true);
			PlayerPrefsX.SetBool ("level6", true);
			PlayerPrefsX.SetBool ("level7", true);
			PlayerPrefsX.SetBool ("level8", true);
			PlayerPrefsX.SetBool ("level9", true);
			PlayerPrefsX.SetBool ("level10", true);
			PlayerPrefsX.SetBool ("isFirstTime", true);
		}

	
	}
	
}
