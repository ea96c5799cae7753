/*
 * Builds a bus stop's passenger list from a JSON text resource named after the location and
 * station. Each serialized entry is parsed twice: first as base PassangerData to read its type,
 * then by the deserializer registered for that type to get the concrete subclass. The same name
 * pair is also formatted into an asset path, a JSON file path and a Resources-relative path.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.Passangers;
using System;

public class BusStopConfig : ScriptableObject {
	public string locationName;
	public string stationName;		
	public List<PassangerData> passangers = new List<PassangerData>();			

	/// <summary>
	/// Only PUPIL, WORKER and LUMBERJACK are registered, and an entry of any other type makes the
	/// dictionary lookup throw.
	/// </summary>
	static Dictionary<PassangerType, Func<string, PassangerData>> _passangersTypeMap = new Dictionary<PassangerType, Func<string, PassangerData>>() {
		{ PassangerType.PUPIL, PupilPassangerDeserealizer },
		{ PassangerType.WORKER, WorkerPassangerDeserealizer},
		{ PassangerType.LUMBERJACK, LumberjackPassangerDeserealizer},
	};
	
	public static List<PassangerData> GetPassangersFromJson(string locationName, string stationName) {
		List<PassangerData> passangers = new List<PassangerData>();
		string jsonPath = GetJsonResourcePath(locationName, stationName);

		// Resources.Load takes a path relative to a Resources folder with no extension, which is
		// why GetJsonResourcePath is used here instead of GetJsonPath.
		var asset = Resources.Load(jsonPath) as TextAsset;
		var busStopConfigAsset = JsonUtility.FromJson<BusStopConfigAsset>(asset.text);

		// A config without the array yields an empty list.
		if (busStopConfigAsset.passangersSerealizedData != null) {
			foreach(var serealized in busStopConfigAsset.passangersSerealizedData) {
				var pd = JsonUtility.FromJson<PassangerData>(serealized);
				passangers.Add(_passangersTypeMap[pd.type](serealized));
			}
		}
		
		return passangers;
	}
	
	static PupilPassanger PupilPassangerDeserealizer(string json) {	
		return JsonUtility.FromJson<PupilPassanger>(json);
	}
	
	static WorkerPassanger WorkerPassangerDeserealizer(string json) {	
		return JsonUtility.FromJson<WorkerPassanger>(json);
	}
	
	static Data.Passangers.LumberjackPassanger LumberjackPassangerDeserealizer(string json) {	
		return JsonUtility.FromJson<Data.Passangers.LumberjackPassanger>(json);
	}
	
	public static string GetPath(string locationName, string stationName) {
		string path = string.Format("Assets/Resources/BusStopConfigs/{0}_{1}.asset", locationName, stationName);
		return path;
	}
	
	public static string GetJsonPath(string locationName, string stationName) {
		string path = string.Format("Resources/BusStopConfigs/JSONs/{0}_{1}.json", locationName, stationName);
		return path;
	}
	
	public static string GetJsonResourcePath(string locationName, string stationName) {
		// For "City" and "North" this gives "BusStopConfigs/JSONs/City_North".
		string path = string.Format("BusStopConfigs/JSONs/{0}_{1}", locationName, stationName);
		return path;
	}
}

public class BusStopConfigAsset
{
	public string[] passangersSerealizedData;
}
