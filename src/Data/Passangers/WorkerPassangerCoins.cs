namespace Data.Passangers
{
	/// <summary>
	/// The coins a worker pays with, named by their value.
	/// </summary>
	public enum WorkerPassangerCoins
	{
		COIN_1,
		COIN_2,
		COIN_3,
		COIN_5
	}
}
