namespace Data.Passangers
{
	/// <summary>
	/// A pupil's colour, which the seat it takes must match.
	/// </summary>
	public enum PupilColor
	{
		COLOR_1,
		COLOR_2,
		COLOR_3,
		COLOR_4
	}
}
