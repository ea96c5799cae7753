/*
 * Builds and runs the first level's tutorial once the bus is ready. Init only subscribes to the
 * bus's onReady. OnBusReady unsubscribes, queues one chain, makes it current through GetNextChain
 * and starts it by name. The chain locks the camera and UI, then walks the player through
 * selecting the bus, driving to a border road, boarding passengers, zooming out, driving to the
 * destination road and delivering. At the end it gives back the controls and the task helper.
 */
using Engine.Car;
using Engine.Map;
using IsoTools;
using Engine.Abstract;
using Engine.Tutorial;
using UnityEngine;

public class Level1Tutorial : LevelTutorialBase {
	private const string GO_TO_STATION_TUTOR_CHAIN = "L1_TUTOR_CHAIN";
	private const string DESTENATION_STATION_CHAIN_NAME = "Loc1TutorDestenationtBusStation";
	
	public BusStop startBusStop;
	public BusStop destenationBusStop;
	public CitizenWithStar citizenWithStar;
	public CarBus bus;
	public GameObject tapTutorialPref;
	public GameObject doubleTapTutorialPref;
	public GameObject moveCameraPref;
	public Canvas canvas;
	public IsoWorld isoWorld;
	
	public GameObject pathDotPref;
	public GameObject pathArrowPref;
	
	public MapRoad borderPahtFrom;
	public MapRoad borderPahtTo;
	public MapRoad destenationPahtTo;
	
	private BusUIController _busUi;
	
	public override void Init () {
		bus.car.onReady += OnBusReady;
		
		base.Init ();
	}
	
	private void FillTutorActions() {
		GameObject infoFolowGo = new GameObject();
		RectTransform infoRect = infoFolowGo.AddComponent<RectTransform>();
		infoRect.SetParent(canvas.transform);
		infoRect.localPosition = new Vector3 ();
		infoRect.rotation = Quaternion.identity;
		infoRect.localScale = Vector3.one;
		infoRect.anchorMin = new Vector2 (0.2f, 0.8f);
		infoRect.anchorMax = new Vector2 (0.2f, 0.8f);

		_busUi = GameController.Instance.location.locUIController;
		
		Transform zoomBtnTransform = _busUi.locationUiScreen.btnZoom.transform;
		
		TutorialActionsChain chain = new TutorialActionsChain (GO_TO_STATION_TUTOR_CHAIN);
		// Steps run in the order they are queued. This first block hides the task helper, freezes
		// scrolling and zoom, and hides and locks the UI so only the bus prompt is usable.
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.taskHelper.SetActive, false));

		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetScrollEnabled, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetZoomEnabled, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisible, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisibleLocked, true));
		chain.actions.Enqueue (new SelectCarAction (bus.car, canvas, tapTutorialPref, this));
		
		// Highlight, drive and removal all use the border road's first internal node, so GoToNode
		// completes where the highlighted route ends.
		chain.actions.Enqueue (new HighlightRoad (borderPahtFrom.GetInternalNodes () [0], borderPahtTo.GetInternalNodes () [0], pathDotPref, pathArrowPref, gameObject));
		chain.actions.Enqueue (new GoToNode (bus.car, borderPahtTo.GetInternalNodes () [0]));
		chain.actions.Enqueue (new RemoveRoadHighlight (gameObject));
		
		chain.actions.Enqueue (new WaitForSecondsAction (0.2f, this));
		
		// Car input is switched off and the UI unlocked before the boarding button prompt, so the
		// bus cannot drive off during boarding.
		chain.actions.Enqueue (new BoolValueChange (bus.car.inputController.SetEnabled, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisibleLocked, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisible, true));
		chain.actions.Enqueue (new WaitForSecondsAction (0.2f, this));
		chain.actions.Enqueue (new TapOnButton (_busUi.passangersBoardButton, tapTutorialPref));
		chain.actions.Enqueue (new PassangerBoardedAction (GameController.Instance.location.bus, 5));
		
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.taskHelper.SetActive, false));

		
		// In the second half, zoom is allowed back for ZoomOutAction, scrolling returns for camera
		// moves, and the route to the destination is drawn from where the bus stopped.
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetZoomEnabled, true));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisible, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisibleLocked, true));
		chain.actions.Enqueue (new BoolValueChange (bus.car.inputController.SetEnabled, false));
		chain.actions.Enqueue (new ZoomOutAction (tapTutorialPref, zoomBtnTransform));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetScrollEnabled, true));
		chain.actions.Enqueue (new HighlightRoad (borderPahtTo.GetInternalNodes () [0], destenationPahtTo.GetInternalNodes () [0], pathDotPref, pathArrowPref, gameObject));
		chain.actions.Enqueue (new WaitForSecondsAction (0.5f, this));
		// Zoom is blocked only during the camera-move prompt and restored right after it.
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetZoomEnabled, false));
		chain.actions.Enqueue (new MoveCameraAction (moveCameraPref, canvas.transform, this));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetZoomEnabled, true));
		chain.actions.Enqueue (new BoolValueChange (bus.car.inputController.SetEnabled, true));
		chain.actions.Enqueue (new SelectCarAction (bus.car, canvas, tapTutorialPref, this));
		
		chain.actions.Enqueue (new GoToNode (bus.car, destenationPahtTo.GetInternalNodes () [0]));
		chain.actions.Enqueue (new RemoveRoadHighlight (gameObject));
		
		// The final block mirrors the first: the UI is unlocked and shown, input is paused for the
		// deliver prompt, then input and the task helper are given back.
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisibleLocked, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisible, true));
		chain.actions.Enqueue (new BoolValueChange (bus.car.inputController.SetEnabled, false));
		chain.actions.Enqueue (new WaitForSecondsAction (0.2f, this));
		chain.actions.Enqueue (new TapOnButton (_busUi.passangersDeliverButton, tapTutorialPref));
		chain.actions.Enqueue (new BoolValueChange (bus.car.inputController.SetEnabled, true));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.taskHelper.SetActive, true));
		
		tutorChains.Enqueue (chain);
		
		// GetNextChain makes this chain current; without it, the StartChain call in OnBusReady
		// finds no chain and does nothing.
		GetNextChain ();
	}

	private void OnBusReady () {
		// Unsubscribing first keeps the tutorial from being rebuilt if onReady fires again.
		bus.car.onReady -= OnBusReady;
		FillTutorActions ();
		StartChain (GO_TO_STATION_TUTOR_CHAIN);
	}
}
