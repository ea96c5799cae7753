using StringEnums;

namespace LayersAndTags
{
	/// <summary>
	/// The scene's tags; each string value is the tag's name.
	/// </summary>
	public enum TAGS
	{
		[StringValue("UICanvas")] UI_CANVAS,
		[StringValue("Car")] CAR,
		[StringValue("BusStop")] BUS_STOP,
		[StringValue("Citizen")] CITIZEN,
		[StringValue("GasStation")] GAS_STATION,
		[StringValue("MainCamera")] MAIN_CAMERA,
		[StringValue("PathNode")] PATH_NODE,
		[StringValue("RoadStar")] ROAD_STAR
	}
}
