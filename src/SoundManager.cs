using UnityEngine;

/// <summary>
/// Plays the effect clips at the effects volume and one music clip at a time at the music volume.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioClip[] sfxClips;
	public AudioClip[] musicClips;
	
	private AudioSource musicSource;
	private AudioSource sfxSource;
	private float sfxVolume = 1.0f;
	
	void Awake()
	{
		musicSource = gameObject.AddComponent<AudioSource>();
		sfxSource = gameObject.AddComponent<AudioSource>();
	}
	
	public void PlaySFX(SoundClipEnum clip)
	{
		PlaySFX((int)clip);
	}
	
	public void PlaySFX(int clipIndex)
	{
		sfxSource.PlayOneShot(sfxClips[clipIndex], sfxVolume);
	}
	
	public void PlayMusic(AUDIO music)
	{
		musicSource.clip = musicClips[(int)music];
		musicSource.Play();
	}
	
	public bool IsMusicPlaying()
	{
		return musicSource.isPlaying;
	}
	
	/// <summary>
	/// Stops the music and the effects.
	/// </summary>
	public void Deactivate()
	{
		musicSource.Stop();
		sfxSource.Stop();
	}
	
	public void SetMusicVolume(float volume)
	{
		musicSource.volume = volume;
	}
	
	public void SetSFXVolume(float volume)
	{
		sfxVolume = volume;
	}
}
