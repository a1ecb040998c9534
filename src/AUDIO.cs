/// <summary>
/// Indexes of SoundManager's music clips.
/// </summary>
public enum AUDIO
{
	RESULTS_MUSIC
}
