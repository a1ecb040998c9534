// Stand-in for the Unity engine (UnityEngine), not the engine itself: the static services that the
// scripts call. What a person would see or hear prints a line through EngineHost.Print.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return EngineHost.Platform; }
		}

		/// <summary>
		/// On the next frame, the scene registered under that name replaces every object that
		/// DontDestroyOnLoad does not keep.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			EngineHost.pendingLevel = levelName;
			EngineHost.pendingLoad = new AsyncOperation();
			return EngineHost.pendingLoad;
		}

		public static void Quit()
		{
			EngineHost.HasQuit = true;
			EngineHost.Print("quit");
		}

		public static void OpenURL(string url)
		{
			EngineHost.Print("open: " + url);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return EngineHost.ScreenWidth; }
		}

		public static int height
		{
			get { return EngineHost.ScreenHeight; }
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel
		{
			get { return EngineHost.DeviceModel; }
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineHost.keyDown == key;
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return EngineHost.FrameTime; }
		}

		public static float time
		{
			get { return EngineHost.frame * EngineHost.FrameTime; }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Print("log: " + message);
		}

		public static void LogWarning(object message)
		{
			EngineHost.Print("warning: " + message);
		}

		public static void LogError(object message)
		{
			EngineHost.Print("error: " + message);
		}
	}

	/// <summary>
	/// Ints and strings by key. When the host names a file, they are loaded from it and saved to it
	/// on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private static string file;

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			values.Clear();
			file = null;
		}

		/// <summary>
		/// For the host: keeps the values in that file, one "key, type, value" line each.
		/// </summary>
		public static void UseFile(string path)
		{
			values.Clear();
			file = path;
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Split('\t');
					values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
				}
			}
		}

		private static void Set(string key, object value)
		{
			values[key] = value;
			if (file != null)
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, object> pair in values)
				{
					lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
				}
				File.WriteAllLines(file, lines);
			}
		}
	}
}
