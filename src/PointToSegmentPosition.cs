/// <summary>
/// Where a point lies against a path segment (PathMovingObject.GetObjectPositionInPathSegment).
/// </summary>
public enum PointToSegmentPosition
{
	BETWEEN,
	BEYOND,
	BEHIND,
	DONTBELONG
}
