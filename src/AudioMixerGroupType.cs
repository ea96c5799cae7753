/// <summary>
/// The mixer's channels; AudioMixerController maps each to its group path.
/// </summary>
public enum AudioMixerGroupType
{
	MAIN,
	MUSIC,
	SOUND_FX,
	UI_SOUNDS,
	LOCATION
}
