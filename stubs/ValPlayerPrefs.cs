// Replacement for the ValPlayerPrefs helper: ints kept through PlayerPrefs.
using UnityEngine;

public static class ValPlayerPrefs
{
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static void Save() { PlayerPrefs.Save(); }
}
