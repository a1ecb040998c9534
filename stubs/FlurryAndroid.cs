// Stand-in for the Android analytics plugin, not the plugin itself: each event prints with its
// parameters instead of being sent.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
	public static void logEvent(string eventName)
	{
		logEvent(eventName, null, false);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		logEvent(eventName, null, isTimed);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		logEvent(eventName, parameters, false);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		string line = "analytics: " + eventName;
		if (parameters != null)
		{
			foreach (KeyValuePair<string, string> parameter in parameters)
			{
				line += " " + parameter.Key + "=" + parameter.Value;
			}
		}
		EngineHost.Print(line + (isTimed ? " (timed)" : ""));
	}
}
