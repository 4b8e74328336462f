using UnityEngine;

/// <summary>
/// This class extends the functionality of the the PlayerPrefs class included with Unity.
/// Use this to get and set booleans values the same way we handle ints and floats.
/// 
/// Use it the same as you use: PlayerPrefs.(whatever function you want here)
/// </summary>
public class PlayerPrefsX {
	
	/// <summary>
	/// Sets the bool.
	/// </summary>
	/// <param name='name'>
	/// Key name of PlayerPref entry.
	/// </param>
	/// <param name='booleanValue'>
	/// Boolean value for the entry.
	/// </param>
	public static void SetBool(string name, bool booleanValue){
		// Stored as 1 or 0, so PlayerPrefs.GetInt can read the same entry.
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}
	
	
	/// <summary>
	/// Gets a boolean value for this key from PlayerPref.
	/// </summary>
	/// <returns>
	/// true or false
	/// </returns>
	/// <param name='name'>
	/// Key name of PlayerPref entry.
	/// </param>
	public static bool GetBool(string name){
		// A missing key reads as 0 and gives false. Any stored value other than 1 is also false.
		return PlayerPrefs.GetInt(name) == 1;
	}


	/// <summary>
	/// Gets a boolean value for this key from PlayerPref. If the key and no value it returns the defeault value provided.
	/// </summary>
	/// <returns>
	/// true or false if key not found return default value.
	/// </returns>
	/// <param name='name'>
	/// Key name of PlayerPref entry.
	/// </param>
	public static bool GetBool(string name, bool defaultValue){
		// Checks the key first, because GetBool alone cannot tell a stored false from a missing
		// entry.
		if (PlayerPrefs.HasKey (name)) {
			return GetBool(name);
		}
		return defaultValue;
	}



}
