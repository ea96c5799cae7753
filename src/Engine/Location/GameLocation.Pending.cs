// Placeholder for Engine/Location/GameLocation.cs while the level's files are not joined:
// GameController holds a GameLocation. Deleted when GameLocation.cs joins the build.
namespace Engine.Location
{
	public class GameLocation
	{
	}
}
