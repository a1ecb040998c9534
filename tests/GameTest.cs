using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game through the example's boot object and scenes, and drives it with the
/// example's commands.
/// </summary>
public abstract class GameTest
{
	protected static void Launch(string device = "Android Phone", int width = 800, int height = 480, bool keepPrefs = false)
	{
		EngineHost.Reset();
		if (!keepPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		EngineHost.DeviceModel = device;
		EngineHost.ScreenWidth = width;
		EngineHost.ScreenHeight = height;
		Scenes.Boot();
	}

	/// <summary>
	/// Launches and waits through the intro until the menu is unlocked.
	/// </summary>
	protected static void LaunchToMenu(string device = "Android Phone", bool keepPrefs = false)
	{
		Launch(device, keepPrefs: keepPrefs);
		Do("wait 4");
	}

	/// <summary>
	/// From the menu: Play, the run's commands, its end, and the results screen.
	/// </summary>
	protected static void PlayRun(params string[] run)
	{
		Do("tap btnPlay", "wait 2");
		Do(run);
		Do("die", "wait 0.5");
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Commands.Run(command);
		}
	}

	protected static int Count(string text)
	{
		return EngineHost.Log.Count(line => line.Contains(text));
	}

	protected static bool Said(string text)
	{
		return Count(text) > 0;
	}

	protected static T Find<T>(string name) where T : Component
	{
		GameObject found = GameObject.Find(name);
		return found == null ? null : found.GetComponent<T>();
	}

	protected static float CameraY()
	{
		return GameObject.Find("Main Camera").transform.position.y;
	}
}
