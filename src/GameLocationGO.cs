/*
 * On Start, collects the canvas, event system, bus and bus UI, then creates a GameLocation, stores
 * it as the game controller's current location and initializes it from this object. If no bus UI
 * exists in the scene, it opens the in-game screen with this level's data and takes the controller
 * from that screen. Each frame, while a location exists, it asks the map scroll camera to take
 * control until control is given.
 */
using UnityEngine;
using Engine.GameLogic;
using IsoTools;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Engine.Abstract;
using Engine;
using Engine.Location;
using Engine.Location.Tasks;

[RequireComponent(typeof(LocationCameraController))]
public class GameLocationGO : MonoBehaviour{
	public IsoWorld isoWorld;
	public BoxCollider2D locationBounds;
	public Canvas uiCanvas;
	public EventSystem eventSystem;
	public GameObject roadArrow;
	[HideInInspector]
	public Engine.Car.BusUIController locUIController;
	[HideInInspector]
	public Engine.Car.CarBus bus;

	public int levelID = 1;

	void Start(){
		loc = new GameLocation();
		var canvasGO = GameObject.FindGameObjectWithTag(LayersAndTags.TAGS.UI_CANVAS.GetStringValue());
		
		uiCanvas = canvasGO.GetComponent<Canvas>();
		eventSystem = canvasGO.GetComponentInChildren<EventSystem>();
		bus = FindObjectOfType<Engine.Car.CarBus>();
		locUIController = FindObjectOfType<Engine.Car.BusUIController>();
		
		if (locUIController == null) {
			var locationData = LocationData.GetDataById(levelID);
			var screen = GameController.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_INGAME, locationData);
			locUIController = screen.GetComponentInChildren<Engine.Car.BusUIController>();
		}
		
		
		loc.Init(this);
	}

	void Update () {
		if (loc != null) {
			ProcessScrollAndZoom();
		}
	}
	
	static void ProcessScrollAndZoom() {
		if (!loc.mapScrollCamera.controlGiven) {
			loc.mapScrollCamera.TryGetControl();
		}
	}
	
	/// <summary>
	/// Reads and writes GameController.Instance.location, so Update stops once GameLocation.Destroy
	/// clears it.
	/// </summary>
	static GameLocation loc {
		get { return GameController.Instance.location; }
		set { GameController.Instance.location = value; }
	}
	
	
}
