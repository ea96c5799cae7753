/// <summary>
/// How a task arrow is tilted.
/// </summary>
public enum ArrowRotation
{
	DOWN,
	FORWARD,
	UP
}
