/// <summary>
/// A radio dot: ENABLED shows its selected sprite.
/// </summary>
public enum RadiControlState
{
	ENABLED,
	DISABLED
}
