/// <summary>
/// A level goal done in one step, such as filling up at the gas station.
/// </summary>
public enum OneStepTaskType
{
	FUEL
}
