/*
 * Parses one typed line into a command word and its arguments, then acts on the live scene the way
 * a touch, the back key or a game event would. Run drops everything after a '#', splits off the
 * first word and dispatches on it. Controls and managers are looked up by object name through
 * Find, which prints a note and gives null when nothing fits, so the null-conditional call then
 * does nothing. A malformed number throws FormatException, which Program catches and prints. Show
 * prints the texts, panels, cameras, sliders and buttons of the current scene.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The typed commands that stand for the touch screen, the back key and the run's own events.
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		int comment = line.IndexOf('#');
		// A split count of 2 keeps the whole remainder in words[1], so "tap btnPlay" gives {"tap",
		// "btnPlay"}. An empty or comment-only line gives words[0] == "", which the first case
		// ignores.
		string[] words = (comment < 0 ? line : line.Substring(0, comment)).Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		// The arguments are split on single spaces, so "slide sliderMusicVolume 0.8" gives
		// {"sliderMusicVolume", "0.8"}.
		string[] args = rest.Split(' ');
		switch (words[0])
		{
			case "":
				break;
			case "tap":
				Find<UIButton>(rest)?.Tap();
				break;
			case "slide":
				// InvariantCulture makes "0.8" parse with a dot whatever the machine's locale is.
				Find<UISlider>(args[0])?.Slide(float.Parse(args[1], CultureInfo.InvariantCulture));
				break;
			case "snap":
				Find<UIScrollList>(args[0])?.Snap(int.Parse(args[1]));
				break;
			case "key":
				// HoldKey only queues the key, and the single frame run next is the one in which
				// the scripts see it down.
				EngineHost.HoldKey(Enum.Parse<KeyCode>(rest));
				EngineHost.Run(EngineHost.FrameTime);
				break;
			case "alert":
				if (!EtceteraAndroid.PressButton(rest))
				{
					EngineHost.Print("no alert button " + rest);
				}
				break;
			case "wait":
				// The seconds become whole frames of FrameTime, so "wait 1" runs 50 frames.
				EngineHost.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show();
				break;
			case "points":
				Find<GameManager>("pGameManager")?.AddPoints(int.Parse(rest), Vector3.zero);
				break;
			case "kill":
				Find<GameManager>("pGameManager")?.EnemyKilled();
				break;
			case "flower":
				Find<PlatformManager>("pPlatformManager")?.FlowerCollected();
				break;
			case "run":
				Find<DistanceScore>("UIContainer/pDistanceScore")?.AddDistance(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "die":
				Find<GameManager>("pGameManager")?.EndCurrentGame();
				break;
			default:
				EngineHost.Print("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Gives null and prints a note both when no object has that name and when the object lacks a
	/// T.
	/// </summary>
	static T Find<T>(string name) where T : Component
	{
		GameObject found = GameObject.Find(name);
		T component = found == null ? null : found.GetComponent<T>();
		if (component == null)
		{
			EngineHost.Print("nothing active named " + name);
		}
		return component;
	}

	/// <summary>
	/// Prints the texts, the panels, the camera, the sliders and the buttons on screen.
	/// </summary>
	static void Show()
	{
		foreach (SpriteText text in UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)))
		{
			EngineHost.Print("text " + text.name + ": " + text.Text);
		}
		foreach (UIPanelManager panels in UnityEngine.Object.FindObjectsOfType(typeof(UIPanelManager)))
		{
			EngineHost.Print("panel: " + (panels.CurrentPanel == null ? "none" : panels.CurrentPanel.name));
		}
		foreach (Camera camera in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
		{
			EngineHost.Print("camera: y " + camera.transform.position.y.ToString("0.00") + ", viewport " + camera.rect);
		}
		foreach (UISlider slider in UnityEngine.Object.FindObjectsOfType(typeof(UISlider)))
		{
			EngineHost.Print("slider " + slider.name + ": " + slider.Value.ToString("0.00"));
		}
		string buttons = "buttons:";
		foreach (UIButton button in UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
		{
			// Radio buttons that are on get "(on)" after their name; other buttons get nothing.
			buttons += " " + button.name + (button is UIRadioBtn && ((UIRadioBtn)button).Value ? "(on)" : "");
		}
		EngineHost.Print(buttons);
	}
}
