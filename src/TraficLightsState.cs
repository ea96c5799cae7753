/// <summary>
/// The light a traffic light shows.
/// </summary>
public enum TraficLightsState
{
	GREEN,
	YELLOW,
	RED
}
