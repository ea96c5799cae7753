using System.Collections.Generic;
using System.Linq;
using Data.Minigames.BoardingGame;
using Engine.Car;
using Engine.Location;
using Engine.Map;
using FlashBundles;
using IsoTools;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// A small level built in code as its scene would hold it: the camera with the iso world, the
/// ground, a road of four straight tiles from (0, 2) to (16, 2) in iso units with stop b at x 2,
/// the bus at x 6, stop a at x 10 and a gas station at x 14 beside it, and the location object.
/// Start it from level selection, as the game does.
/// </summary>
public class Level
{
	public Camera camera;
	public IsoWorld world;
	public CarBus bus;
	public GameLocationGO location;
	public GameObject map;
	public BusStop stopA;
	public BusStop stopB;
	public GasStation gasStation;

	/// <summary>Plays the level; stop a's passengers come from Resources/BusStopConfigs/JSONs/LOCATION_a.json.</summary>
	public static Level Play(int levelID = 1, System.Action<UserInfo> profile = null, string location = "test", System.Action<Level> scene = null)
	{
		GameController game = Game.Start();
		if (profile != null)
		{
			profile(game.userInfo);
		}
		game.userInfo.completedLevels = levelID - 1;
		Game.Click("btnPlay");
		Game.Click("Level" + levelID);
		Level level = new Level();
		level.Build(levelID, location);
		if (scene != null)
		{
			scene(level);
		}
		Player.Run(0.2f);
		return level;
	}

	public static GameObject Make(string name, Transform parent, params System.Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		foreach (System.Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	public static T Iso<T>(string name, Transform parent, Vector3 position, Vector3 size) where T : Component
	{
		GameObject go = Make(name, parent, typeof(IsoObject), typeof(T));
		go.GetComponent<IsoObject>().position = position;
		go.GetComponent<IsoObject>().size = size;
		go.SetActive(true);
		return go.GetComponent<T>();
	}

	void Build(int levelID, string stopLocation)
	{
		_ = GameController.Instance.screenManager.canvas;
		GameObject cameraGO = Make("Main Camera", null, typeof(Camera), typeof(IsoWorld));
		cameraGO.tag = "MainCamera";
		camera = cameraGO.GetComponent<Camera>();
		camera.orthographicSize = BoundsCorrectCamera.MIN_ZOOM;
		world = cameraGO.GetComponent<IsoWorld>();
		cameraGO.SetActive(true);

		map = Make("map", null);
		map.SetActive(true);
		Iso<IsoBoxCollider>("ground", map.transform, new Vector3(-20, -20, -1), new Vector3(50, 50, 1)).gameObject.tag = BoundsCorrectCamera.LOCATION_BOUNDS_TAG;
		GameObject roads = Make("roads", map.transform, typeof(RoadController));
		for (int i = 0; i < 4; i++)
		{
			Iso<MapRoad>("road_" + i, roads.transform, new Vector3(4 * i, 0, 0), new Vector3(4, 4, 0)).roadType = MapRoadType.STRAIGHT_HORIZONTAL;
		}
		roads.SetActive(true);

		GameObject templates = Make("templates", map.transform);
		GameObject[] renderers =
		{
			Template(templates, typeof(PupilRenderer), "char1Body2", "char3Body4"),
			Template(templates, typeof(WorkerRenderer), "workers1Front", "workers2Front"),
			Template(templates, typeof(LumberjackRenderer), "loggers1Front", "loggers2Front")
		};
		stopA = Stop("a", new Vector3(9, 2.5f, 0), stopLocation, renderers);
		stopB = Stop("b", new Vector3(1, 2.5f, 0), "test", renderers);
		gasStation = Iso<GasStation>("gasStation", map.transform, new Vector3(13, 2.5f, 0), new Vector3(2, 2, 1));
		gasStation.tag = LayersAndTags.TAGS.GAS_STATION.GetStringValue();

		GameObject busGO = Make("bus", null, typeof(IsoObject), typeof(IsoBoxCollider), typeof(IsoRigidbody), typeof(CarBus), typeof(CarMouseFollowInput), typeof(Car3dView));
		busGO.tag = LayersAndTags.TAGS.CAR.GetStringValue();
		busGO.GetComponent<IsoObject>().position = new Vector3(5, 1, 0);
		busGO.GetComponent<IsoObject>().size = new Vector3(2, 2, 1);
		busGO.GetComponent<CarMouseFollowInput>().sensitivity = 0.5f;
		Car3dView view = busGO.GetComponent<Car3dView>();
		view.viewGO = Make("view", busGO.transform);
		foreach (string skin in GameController.Instance.userInfo.busSkinsNamesId.Values)
		{
			Make("bus_skin_" + skin, view.viewGO.transform).SetActive(true);
		}
		view.viewGO.SetActive(true);
		view.backLights = Make("backLights", busGO.transform);
		view.selectSpite = Make("select", busGO.transform);
		bus = busGO.GetComponent<CarBus>();
		busGO.SetActive(true);

		GameObject locationGO = Make("location", null, typeof(GameLocationGO));
		locationGO.GetComponent<LocationCameraController>().locationCamera = camera;
		location = locationGO.GetComponent<GameLocationGO>();
		location.levelID = levelID;
		location.isoWorld = world;
		GameObject bounds = Make("bounds", locationGO.transform, typeof(BoxCollider2D));
		bounds.GetComponent<BoxCollider2D>().m_Size = new Vector2(120, 60);
		bounds.SetActive(true);
		location.locationBounds = bounds.GetComponent<BoxCollider2D>();
		location.roadArrow = Make("roadArrow", map.transform, typeof(IsoObject));
		locationGO.SetActive(true);
	}

	/// <summary>A passenger renderer of that type with the skins of its skeleton, as the stops' factories hold them.</summary>
	static GameObject Template(GameObject templates, System.Type renderer, params string[] skins)
	{
		GameObject go = Make(renderer.Name, templates.transform, typeof(Animator), typeof(Spine.Unity.SkeletonAnimator), renderer);
		go.GetComponent<Spine.Unity.SkeletonAnimator>().skins.AddRange(skins);
		go.GetComponent<PassangerRenderer>().unityAnimator = go.GetComponent<Animator>();
		go.GetComponent<PassangerRenderer>().sceletonAnimator = go.GetComponent<Spine.Unity.SkeletonAnimator>();
		go.SetActive(true);
		return go;
	}

	/// <summary>An object of the scene's templates, for the scripts to copy.</summary>
	public GameObject Template(string name, params System.Type[] components)
	{
		GameObject go = Make(name, map.transform.Find("templates"), components);
		go.SetActive(true);
		return go;
	}

	/// <summary>A star on the road, for the bus to take as it drives over it.</summary>
	public GameObject Star(Vector3 position)
	{
		GameObject star = Make("star", map.transform, typeof(IsoBoxCollider), typeof(Animation), typeof(RoadStarController));
		star.tag = LayersAndTags.TAGS.ROAD_STAR.GetStringValue();
		star.GetComponent<IsoObject>().position = position;
		star.GetComponent<IsoBoxCollider>().isTrigger = true;
		star.SetActive(true);
		return star;
	}

	public static MapRoad Road(int i)
	{
		return Object.FindObjectOfType<RoadController>().transform.Find("road_" + i).GetComponent<MapRoad>();
	}

	/// <summary>A bus stop beside the road; its passengers come from Resources/BusStopConfigs/JSONs/LOCATION_NAME.json.</summary>
	BusStop Stop(string name, Vector3 position, string location, GameObject[] renderers)
	{
		GameObject go = Make("stop_" + name, map.transform, typeof(IsoObject), typeof(IsoBoxCollider), typeof(PassangerRendererFactory), typeof(BusStop));
		go.tag = LayersAndTags.TAGS.BUS_STOP.GetStringValue();
		go.GetComponent<IsoObject>().position = position;
		go.GetComponent<IsoObject>().size = new Vector3(2, 2, 1);
		go.GetComponent<IsoBoxCollider>().isTrigger = true;
		go.GetComponent<PassangerRendererFactory>().pupilRendererPref = renderers[0];
		go.GetComponent<PassangerRendererFactory>().workerRendererPref = renderers[1];
		go.GetComponent<PassangerRendererFactory>().lumberjackRendererPref = renderers[2];
		BusStop stop = go.GetComponent<BusStop>();
		stop.locationName = location;
		stop.stationName = name;
		Places(stop, 8);
		go.SetActive(true);
		return stop;
	}

	/// <summary>Gives a stop that many places for the passengers standing at it.</summary>
	public static void Places(BusStop stop, int count)
	{
		stop.rendererPositions = Enumerable.Range(0, count).Select(i => Make("place_" + i, stop.transform).transform).ToArray();
		foreach (Transform place in stop.rendererPositions)
		{
			place.gameObject.SetActive(true);
		}
	}

	/// <summary>The screen point where an iso point stands.</summary>
	public Vector3 ScreenOf(Vector3 iso)
	{
		return camera.WorldToScreenPoint(world.IsoToScreen(iso));
	}

	/// <summary>Presses at an iso point, drags to the others and lets go, a few frames at each.</summary>
	public void Drag(params Vector3[] isoPoints)
	{
		foreach (Vector3 iso in isoPoints)
		{
			Player.Pointer(ScreenOf(iso), true);
			Player.Run(0.1f);
		}
		Player.Pointer(ScreenOf(isoPoints.Last()), false);
		Player.Run(0.1f);
	}

	/// <summary>Holds the pointer at an iso point for that long.</summary>
	public void Hold(Vector3 iso, float seconds)
	{
		Player.Pointer(ScreenOf(iso), true);
		Player.Run(seconds);
	}

	/// <summary>Presses on the bus, points at a point of the road until the bus pulls in there, then lets go.</summary>
	public void DriveTo(float x)
	{
		Vector3 to = new Vector3(x, 2, 0);
		Hold(bus.car.position, 0.1f);
		for (int i = 0; i < 180 && (bus.car.position - to).magnitude >= bus.GetComponent<CarMouseFollowInput>().sensitivity; i++)
		{
			Player.Pointer(ScreenOf(to), true);
			Player.Frame();
		}
		Release();
	}

	/// <summary>Opens the pupils' game from the board button, passes its tutorial where it shows, seats each waiting pupil (or the first count) on a free chair of its colour and goes back.</summary>
	public void Board(int count = int.MaxValue)
	{
		McPupilsBoardingScene scene = PupilsBoardingTests.OpenHere();
		PupilsBoardingMinigameData data = Game.Screen<EPopupBoardingPupils>().data;
		List<Data.Passangers.PupilPassanger> waiting = data.bordingPassangers.ToList();
		List<McChars> pupils = scene.children.OfType<McChars>().ToList();
		Player.Run(0.5f);
		if (Game.Screens().Contains(ScreenIds.Screens.INFO_POPUP))
		{
			Game.Click("btnClose");
		}
		for (int i = 0; i < pupils.Count && i < count; i++)
		{
			PupilSeatData seat = data.seats.First(it => it.currentPupil == null && it.color == waiting[i].color);
			PupilsBoardingTests.Drag(pupils[i], PupilsBoardingTests.At(PupilsBoardingTests.Chair(scene, seat)));
		}
		Game.Click("btnBack");
	}

	/// <summary>Lets go, lets the camera settle, and waits out the second of real time (DateTime.Now) that the map's scroll keeps the camera after it last moved.</summary>
	public void Release()
	{
		Player.Pointer(Input.mousePosition, false);
		Player.Run(1f);
		System.Threading.Thread.Sleep(1100);
		Player.Run(0.1f);
	}
}
