namespace Data.Passangers
{
	/// <summary>
	/// A pupil's look, one art frame each.
	/// </summary>
	public enum PupilCharacter
	{
		CHAR_1,
		CHAR_2,
		CHAR_3,
		CHAR_4,
		CHAR_5,
		CHAR_6,
		CHAR_7,
		CHAR_8
	}
}
