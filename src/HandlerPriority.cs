/// <summary>
/// A camera handler with a higher priority takes the camera from a lower one.
/// </summary>
public enum HandlerPriority
{
	MIDDLE,
	VERY_HIGH
}
