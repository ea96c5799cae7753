/// <summary>
/// The corners of the camera's view.
/// </summary>
public enum CameraEdge
{
	BOTTOM_LEFT,
	TOP_LEFT,
	TOP_RIGHT,
	BOTTOM_RIGHT
}
