using UnityEngine;

/// <summary>
/// The game's saved data, kept in PlayerPrefs under the plain key names of Keys. A missing int
/// reads 0 and a missing string reads "".
/// </summary>
public static class UserData
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key, "");
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
