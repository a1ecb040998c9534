// Stand-in for the Unity engine (UnityEngine), not the engine itself: the built-in components that
// the scripts use. A sound or an animation prints a line instead of being heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public float speed = 1f;
		public float length;
	}

	public class Animation : Component
	{
		private readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>
		/// The state of the clip of that name, or null.
		/// </summary>
		public AnimationState this[string name]
		{
			get { return states.Find(state => state.name == name); }
		}

		/// <summary>
		/// For the host: gives the object a clip of that name and length.
		/// </summary>
		public void AddClip(string clipName, float clipLength)
		{
			states.Add(new AnimationState { name = clipName, length = clipLength });
		}

		public void Play(string animation)
		{
			EngineHost.Print("animation: " + gameObject.name + " plays " + animation);
		}

		public void CrossFade(string animation)
		{
			EngineHost.Print("animation: " + gameObject.name + " fades to " + animation + " on layer " + this[animation].layer);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// A blank placeholder clip: only its name.
		/// </summary>
		public AudioClip(string clipName)
		{
			name = clipName;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
			EngineHost.Print("sound: " + clip.name + ", volume " + volume.ToString("0.00") + ", playing on");
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			EngineHost.Print("sound: " + oneShot.name + ", volume " + (volume * volumeScale).ToString("0.00"));
		}
	}
}
