/// <summary>
/// Empty type; EPopupGasStationMinigame only checks that its screenData is of this type.
/// </summary>
public class GasStationgMinigameData
{
}
