using Flunity;

/// <summary>
/// Helpers for the Flash movie clips of the minigames.
/// </summary>
public static class MovieClipUtils
{
	/// <summary>
	/// Plays the container's clips that have no name: the scene's own animations, not the named
	/// ones that the code drives.
	/// </summary>
	public static void PlayAllUnnamedChildrenAnimations(DisplayContainer c)
	{
		foreach (DisplayObject child in c.children)
		{
			MovieClip clip = child as MovieClip;
			if (clip != null && string.IsNullOrEmpty(clip.name))
			{
				clip.Play();
			}
		}
	}
}
