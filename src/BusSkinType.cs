/// <summary>
/// UserInfo saves the current skin as an index into this order and bought skins as the values,
/// so new skins go at the end.
/// </summary>
public enum BusSkinType
{
	BUS_1,
	BUS_2,
	BUS_3,
	BUS_4,
	BUS_5,
	BUS_6,
	BUS_7,
	BUS_8,
	BUS_9,
	BUS_10,
	BUS_11
}
