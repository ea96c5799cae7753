/// <summary>
/// The mixer's snapshots; AudioMixerController maps each to its snapshot name.
/// </summary>
public enum AudioMixerSnapshotType
{
	MAIN_MENU,
	LOCATION,
	LOCATION_PAUSE,
	LOCATION_ZOOM_OUT
}
