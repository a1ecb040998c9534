// Stand-in for the Unity engine's player loop, not the engine itself: it builds the scenes that the
// host registers, runs the scripts' messages (Awake, OnEnable, Start, Update, OnDisable,
// OnLevelWasLoaded) and their coroutines on a fixed time step, and prints what a person would see
// or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Every frame advances by exactly 0.02 seconds, so one second is 50 frames; in Unity the
		/// frame time varies from frame to frame.
		/// </summary>
		public const float FrameTime = 0.02f;

		public static string DeviceModel;
		public static RuntimePlatform Platform;
		public static int ScreenWidth;
		public static int ScreenHeight;
		public static bool HasQuit;
		public static readonly List<string> Log = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int frame;
		internal static KeyCode? keyDown;
		internal static string pendingLevel;
		internal static AsyncOperation pendingLoad;

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<string> sceneOrder = new List<string>();
		private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static List<MonoBehaviour> waking;
		private static KeyCode? keyNext;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public AsyncOperation load;
		}

		static EngineHost()
		{
			Reset();
		}

		/// <summary>
		/// Destroys every object and clears the time, the log, the key and the plugins' state. The
		/// registered scenes and the PlayerPrefs stay.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.destroyed)
				{
					gameObject.Remove();
				}
			}
			routines.Clear();
			frame = 0;
			keyDown = keyNext = null;
			pendingLevel = null;
			Log.Clear();
			HasQuit = false;
			DeviceModel = "Android Phone";
			Platform = RuntimePlatform.Android;
			ScreenWidth = 800;
			ScreenHeight = 480;
			EtceteraAndroid.buttons = new string[0];
			IABAndroid.paid = false;
		}

		public static void Print(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		public static void RegisterScene(string sceneName, Action builder)
		{
			scenes[sceneName] = builder;
			if (!sceneOrder.Contains(sceneName))
			{
				sceneOrder.Add(sceneName);
			}
		}

		/// <summary>
		/// Runs the builder, then wakes what it made: Awake and OnEnable come only once every
		/// object exists and is linked, as when Unity loads a scene.
		/// </summary>
		public static void Build(Action builder)
		{
			waking = new List<MonoBehaviour>();
			builder();
			List<MonoBehaviour> made = waking;
			waking = null;
			foreach (MonoBehaviour behaviour in made)
			{
				if (!behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy)
				{
					Enable(behaviour);
				}
			}
		}

		/// <summary>
		/// Holds the key down for the next frame.
		/// </summary>
		public static void HoldKey(KeyCode key)
		{
			keyNext = key;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !HasQuit; i--)
			{
				Frame();
			}
		}

		private static void Frame()
		{
			frame++;
			keyDown = keyNext;
			keyNext = null;
			// A requested level is built all at once at the start of the next frame, and its
			// AsyncOperation is done when the builder returns. Unity can spread an async load over
			// several frames.
			if (pendingLevel != null)
			{
				LoadLevel();
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Live(behaviour))
				{
					Send(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!Live(routine.owner))
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && (routine.load == null || routine.load.isDone) && Time.time + 0.0001f >= routine.until && !Advance(routine))
				{
					routines.Remove(routine);
				}
			}
			keyDown = null;
		}

		private static void LoadLevel()
		{
			string level = pendingLevel;
			AsyncOperation load = pendingLoad;
			pendingLevel = null;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.transform.parent == null && !gameObject.keepOnLoad && !gameObject.destroyed)
				{
					gameObject.Remove();
				}
			}
			Print("scene: " + level + " loaded");
			Build(scenes[level]);
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (Live(behaviour))
				{
					// The level number here is the scene's position in registration order, not a
					// build index as in Unity.
					Send(behaviour, "OnLevelWasLoaded", sceneOrder.IndexOf(level));
				}
			}
			load.isDone = true;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (component is MonoBehaviour)
						{
							behaviours.Add((MonoBehaviour)component);
						}
					}
				}
			}
			return behaviours;
		}

		private static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabledNow && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour);
		}

		internal static void Added(MonoBehaviour behaviour)
		{
			if (waking != null)
			{
				waking.Add(behaviour);
			}
			else if (behaviour.gameObject.activeInHierarchy)
			{
				Enable(behaviour);
			}
		}

		internal static void ActiveChanged(GameObject gameObject)
		{
			if (waking != null)
			{
				return;
			}
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component is MonoBehaviour && gameObject.activeInHierarchy)
				{
					Enable((MonoBehaviour)component);
				}
				else
				{
					Disable(component as MonoBehaviour);
				}
			}
		}

		private static void Enable(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (!behaviour.enabledNow)
			{
				behaviour.enabledNow = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour behaviour)
		{
			if (behaviour != null && behaviour.enabledNow)
			{
				behaviour.enabledNow = false;
				Send(behaviour, "OnDisable");
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Advance(routine))
			{
				routines.Add(routine);
			}
		}

		private static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				return false;
			}
			object wait = routine.body.Current;
			routine.frame = frame;
			routine.until = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).seconds : 0f;
			routine.load = wait as AsyncOperation;
			return true;
		}

		/// <summary>
		/// Calls the script's method of that name, public or not, with the argument when it takes
		/// one. An exception is printed and the frame goes on, as in Unity.
		/// </summary>
		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			string key = target.GetType().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					method = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						candidate => candidate.Name == message && candidate.GetParameters().Length <= args.Length);
				}
				messages[key] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Print("exception: " + e.InnerException);
			}
		}
	}
}
