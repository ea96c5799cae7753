/// <summary>
/// The kind of a map tile; the code names no kind yet.
/// </summary>
public enum MapTileType
{
}
