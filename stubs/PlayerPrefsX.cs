// Stand-in for the PlayerPrefsX helper, not the helper itself: int arrays kept through
// PlayerPrefs as comma-separated strings.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>
	/// defaultSize copies of defaultValue when the key is absent.
	/// </summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] defaults = new int[defaultSize];
			Array.Fill(defaults, defaultValue);
			return defaults;
		}
		string stored = PlayerPrefs.GetString(key);
		return stored.Length == 0 ? new int[0] : Array.ConvertAll(stored.Split(','), int.Parse);
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}
}
