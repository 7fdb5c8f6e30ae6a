// Stand-in for PlayerPrefsX, the PlayerPrefs extension for bools and arrays: keeps them in PlayerPrefs.
using UnityEngine;

public class PlayerPrefsX {
	public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }
	public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }

	public static string[] GetStringArray(string key) {
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new string[0] : s.Split('\n');
	}
	public static void SetStringArray(string key, string[] stringArray) { PlayerPrefs.SetString(key, string.Join("\n", stringArray)); }
}
