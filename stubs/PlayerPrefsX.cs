// Replacement for the PlayerPrefsX helper: int arrays kept in PlayerPrefs as comma-separated text.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}

	/// <summary>A missing key gives defaultSize entries of defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] defaults = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++) defaults[i] = defaultValue;
			return defaults;
		}
		return System.Array.ConvertAll(PlayerPrefs.GetString(key).Split(','), int.Parse);
	}
}
