// Stand-in for the EncryptedPlayerPrefs asset: a plain hand-on to UnityEngine.PlayerPrefs (no encryption).
// A key never set reads as 0, 0f or "".
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static int GetInt(string key) { return PlayerPrefs.GetInt(key, 0); }

	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

	public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key, 0f); }

	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }

	public static string GetString(string key) { return PlayerPrefs.GetString(key, "") ?? ""; }

	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
}
