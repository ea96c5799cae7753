/// <summary>
/// A road node's side of its element (LEFT, RIGHT, TOP, DOWN), or INTERNAL inside it.
/// </summary>
public enum PathNodeType
{
	INTERNAL,
	LEFT,
	RIGHT,
	TOP,
	DOWN
}
