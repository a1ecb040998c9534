// Stand-in for the EncryptedPlayerPrefs helper, not the helper itself: it keeps the values through
// PlayerPrefs as they are, with no cipher and no decoder.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
