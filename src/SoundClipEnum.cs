/// <summary>
/// Indexes of SoundManager's effect clips.
/// </summary>
public enum SoundClipEnum
{
	Gun_Shot,
	Contigo_Ya,
	Hit_Cloth
}
