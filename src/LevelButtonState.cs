/// <summary>
/// A level button's look: LOCKED shows the lock, UNLOCKED the number, LAST_OPENED the number with
/// the glow.
/// </summary>
public enum LevelButtonState
{
	LOCKED,
	UNLOCKED,
	LAST_OPENED
}
