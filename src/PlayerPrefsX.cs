using UnityEngine;

public class PlayerPrefsX {

	/// <summary>
	/// sets the value of the preference identified by key with a bool
	/// converts your bool to an int (1 for true, 0 for false)
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="booleanValue">Boolean value.</param>
	public static void SetBool(string name,bool booleanValue){
		// Stored as an int: 1 for true, 0 for false.
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}

	/// <summary>
	/// returns the value corresponding to key in the preference file if it exists and converts it to a bool
	/// if it doesn't exist, it returns false
	/// </summary>
	/// <returns><c>true</c>, if bool was gotten, <c>false</c> otherwise.</returns>
	/// <param name="name">Name.</param>
	public static bool GetBool(string name)
	{
		// Only an exact 1 reads as true. A missing key reads as 0, so it comes back false.
		return PlayerPrefs.GetInt (name) == 1 ? true : false;
	}

	/// <summary>
	/// returns the value corresponding to key in the preference file if it exists and converts it to a bool
	/// if it doesn't exist, it returns defaultValue
	/// </summary>
	/// <returns><c>true</c>, if bool was gotten, <c>false</c> otherwise.</returns>
	/// <param name="name">Name.</param>
	public static bool GetBool(string name, bool defaultValue)
	{
		// HasKey is checked so that defaultValue is returned for a missing key, not false.
		if (PlayerPrefs.HasKey (name)) {
			return GetBool (name);
		}
		return defaultValue;
	}

}
