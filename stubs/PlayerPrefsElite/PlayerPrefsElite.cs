// Stand-in for PlayerPrefsElite (secured PlayerPrefs): SetInt stores the value in
// UnityEngine.PlayerPrefs under the same key, where the scripts read it back with GetInt.
using UnityEngine;

public static class PlayerPrefsElite {

	public static void SetInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}
}
