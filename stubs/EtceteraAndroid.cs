// Stand-in for the Android alert plugin, not the plugin itself: an alert prints with its buttons,
// and pressing one of them raises alertButtonClickedEvent with its label.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	internal static string[] buttons = new string[0];

	public static void showAlert(string title, string message, string positiveButton)
	{
		Show(title, message, positiveButton);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Show(title, message, positiveButton, negativeButton);
	}

	private static void Show(string title, string message, params string[] labels)
	{
		buttons = labels;
		EngineHost.Print("alert: " + title + " | " + message + " | [" + string.Join("] [", labels) + "]");
	}

	/// <summary>
	/// For the host: presses the button of the alert on screen; false when it has none so named.
	/// </summary>
	public static bool PressButton(string label)
	{
		if (Array.IndexOf(buttons, label) < 0)
		{
			return false;
		}
		buttons = new string[0];
		EtceteraAndroidManager.ButtonClicked(label);
		return true;
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void ButtonClicked(string label)
	{
		if (alertButtonClickedEvent != null)
		{
			alertButtonClickedEvent(label);
		}
	}
}
