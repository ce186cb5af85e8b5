// Stand-in for PlayerPrefsX (not served by any registry here): bools kept over UnityEngine.PlayerPrefs as 1/0 ints.
using UnityEngine;

public static class PlayerPrefsX
{
	// Answers the value now stored: Global.ResetData assigns it back to the flag it just wrote.
	public static bool SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
		return GetBool(name);
	}

	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		return PlayerPrefs.HasKey(name) ? GetBool(name) : defaultValue;
	}
}
