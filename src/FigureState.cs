/// <summary>
/// A lumberjack figure shows its full art (frame 0) or its silhouette (frame 1).
/// </summary>
public enum FigureState
{
	FULL,
	SILUETE
}
