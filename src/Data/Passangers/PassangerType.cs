namespace Data.Passangers
{
	/// <summary>
	/// Who waits at a stop or sits in the bus; EMPTY is a free place.
	/// </summary>
	public enum PassangerType
	{
		PUPIL,
		WORKER,
		LUMBERJACK,
		EMPTY
	}
}
