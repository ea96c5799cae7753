/// <summary>
/// The shape of a pavement tile; PavmentPathElement builds its path nodes from it.
/// </summary>
public enum PedestrianPathElementType
{
	STRAIGHT_HORIZONTAL,
	STRAIGHT_HORIZONTAL_2X,
	STRAIGHT_HORIZONTAL_4X,
	STRAIGHT_VERTICAL,
	STRAIGHT_VERTICAL_2X,
	STRAIGHT_VERTICAL_4X,
	CORNER_TOP,
	CORNER_BOTTOM,
	CORNER_LEFT,
	CORNER_RIGHT,
	CROSS_TOP,
	CROSS_BOTTOM,
	CROSS_LEFT,
	CROSS_RIGHT,
	CROSS_FOUR
}
