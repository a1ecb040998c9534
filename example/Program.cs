using System;
using UnityEngine;

/// <summary>
/// The start: reads the options, boots the game, then runs the typed commands until the input ends
/// or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "prefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--device":
					EngineHost.DeviceModel = args[i + 1];
					break;
				case "--screen":
					string[] size = args[i + 1].Split('x');
					EngineHost.ScreenWidth = int.Parse(size[0]);
					EngineHost.ScreenHeight = int.Parse(size[1]);
					break;
				case "--prefs":
					prefs = args[i + 1];
					break;
			}
		}
		PlayerPrefs.UseFile(prefs);
		Scenes.Boot();
		string line;
		while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Commands.Run(line);
			}
			catch (FormatException)
			{
				EngineHost.Print("? " + line);
			}
		}
	}
}
