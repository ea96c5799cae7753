namespace Data.Passangers
{
	/// <summary>
	/// A worker's look, one art frame each.
	/// </summary>
	public enum WorkerCharacter
	{
		CHAR_1,
		CHAR_2
	}
}
