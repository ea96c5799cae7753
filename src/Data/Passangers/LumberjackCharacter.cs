namespace Data.Passangers
{
	/// <summary>
	/// A lumberjack's look, one art frame each.
	/// </summary>
	public enum LumberjackCharacter
	{
		CHAR_1,
		CHAR_2
	}
}
