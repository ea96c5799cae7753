/*
 * Keeps the bus's on-screen action buttons (fuel, deliver, board, take star) in step with where
 * the bus is, and pins them over it every frame. Init must run first: it finds the CarBus and
 * subscribes to its station, gas-station and star-area events, and to the location's
 * UI-visibility, task, stars, zoom and level-complete events. Most of these handlers end in
 * UpdateIconsVisible, which recomputes which buttons show. Update projects the bus, or the current
 * star citizen, onto the screen to place the buttons, and once the level is complete and no popups
 * remain it opens the tasks screen after a short delay. OnLocationDestroy removes the event
 * subscriptions made in Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Passangers;
using Engine.Abstract;
using Engine.Location;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Engine.Car
{

public class BusUIController : MonoBehaviour {

	public Button passangersDeliverButton;
	public Button passangersBoardButton;
	public Button takeStarButton;
	public Button fuelButton;
	public StarsPanelController starsPanel;
    public GameObject gasEmptyPanel;
	public GameObject onlyMoveForwardIcon;
	public Animation cloudAnimation;
    public BusSatusPanel statusPanel;
    public EScreenInGame locationUiScreen;

    private bool _openDoorIconShowed = false;
	private CarBus _bus;
	private Camera _locationCamera;
	private RectTransform _iconDeliverTransform; 
	private RectTransform _iconBoardTransform;
	private RectTransform _icontakeStarTransform;
	private RectTransform _iconFuelTransform;
	private OneStepTask _fuelTask;
	/// <summary>
	/// True while zoomed out with the clouds played in; OnZoomIn and OnZoomOut check it so each
	/// plays the animation only on a real change of state.
	/// </summary>
	private bool _cloudsShowed;
    /// <summary>
    /// Set when the fuel button is clicked so the button stays hidden for the rest of this
    /// gas-station stay; cleared when the bus leaves the station.
    /// </summary>
    private bool _gasStationVisited = false;
	/// <summary>
	/// Handle of the running hide-icon coroutine, kept so a new against-traffic event can cancel it
	/// and restart the one-second timer.
	/// </summary>
	private Coroutine _hideMoveForwardIconCor;

	/// <summary>
	/// Every star citizen whose area the bus is currently inside, in entry order; the first entry
	/// becomes current when the current citizen leaves.
	/// </summary>
	private List<CitizenWithStar> _citizensWithStar = new List<CitizenWithStar> ();
	/// <summary>
	/// Citizen that the take-star button acts on and follows on screen; null hides that button.
	/// </summary>
	private CitizenWithStar _currentCitizenWithStar;
	/// <summary>
	/// Guards CompleteLevel so the result-screen coroutine starts at most once.
	/// </summary>
	private bool _completeCourStarted = false;
    /// <summary>
    /// Set by the level-complete event; Update waits until no popups are open before acting on it.
    /// </summary>
    private bool _showLevelComplete = false;

	/// <summary>
	/// Must be called before the first Update, because Update dereferences _bus, _locationCamera
	/// and the icon transforms assigned here. FindObjectOfType takes the first CarBus found in the
	/// scene.
	/// </summary>
	public void Init ()
	{
		_bus = FindObjectOfType<CarBus> ();
		_bus.onEnterStation += OnEnterStation;
		_bus.onExitStation += OnExitStation;
		_bus.onEnterGasStation += OnEnterGasStation;
		_bus.onExitGasStation += OnExitGasStation;
		_bus.onEnterStarArea += OnEnterStarArea;
		_bus.onExitStarArea += OnExitStarArea;
		_bus.car.onMoveAgainstTraffic += ShowMoveForwardIcon;

		_locationCamera = GameObject.FindGameObjectWithTag(LayersAndTags.TAGS.MAIN_CAMERA.GetStringValue()).GetComponent<Camera>();

		fuelButton.onClick.AddListener(OnFuelBtnClick);
		passangersDeliverButton.onClick.AddListener(OnDeliverButtonClick);
		passangersBoardButton.onClick.AddListener(OnBoardButtonClick);
        takeStarButton.onClick.AddListener(OnCitizenStarClick);
        statusPanel.Init(_bus.data);
        locationUiScreen.bus = _bus;
        _iconDeliverTransform = passangersDeliverButton.gameObject.GetComponent<RectTransform>();
		_iconBoardTransform = passangersBoardButton.gameObject.GetComponent<RectTransform>();
		_icontakeStarTransform = takeStarButton.gameObject.GetComponent<RectTransform>();
		_iconFuelTransform = fuelButton.gameObject.GetComponent<RectTransform>();
		// The location may have no fuel task; then no status handler is attached, and both the
		// fuel button and the empty-gas panel stay hidden.
		_fuelTask = MonoSingleton<GameController>.Instance.location.data.GetOneStepTaskByType(OneStepTaskType.FUEL);
        if (_fuelTask != null)
        {
            _fuelTask.onStatusUpdate += OnFuelTaskUpdate;
        }

        MonoSingleton<GameController>.Instance.userInfo.onStarsCountChange += RefreshStarsCount;
		MonoSingleton<GameController>.Instance.location.data.onLevelComplete += OnCompleteLevel;
		MonoSingleton<GameController>.Instance.location.onUiVisibleChanged += UpdateIconsVisible;
		MonoSingleton<GameController>.Instance.location.data.onTaskStatusChanged += UpdateIconsVisible;
		MonoSingleton<GameController>.Instance.location.onDestroy += OnLocationDestroy;
		// Initial refresh so the panels match the current state before any event arrives.
		starsPanel.Refresh ();
		FuelTaskIconRefresh();
		onlyMoveForwardIcon.SetActive (false);

		MonoSingleton<GameController>.Instance.location.onZoomIn += OnZoomIn;
		MonoSingleton<GameController>.Instance.location.onZoomOut += OnZoomOut;
	}

	/// <summary>
	/// Jumps the clouds animation to its last frame before playing, so the scene starts in the
	/// animation's end state instead of running it from the start.
	/// </summary>
	void Start ()
	{
		cloudAnimation ["CloudsAnim"].time = cloudAnimation ["CloudsAnim"].length;
		cloudAnimation.Play ();
	}


	/// <summary>
	/// Removes every event subscription Init made on the game controller, location, bus and fuel
	/// task, so those sources stop calling into this component.
	/// </summary>
	private void OnLocationDestroy ()
	{
        MonoSingleton<GameController>.Instance.userInfo.onStarsCountChange -= RefreshStarsCount;
        MonoSingleton<GameController>.Instance.location.data.onLevelComplete -= OnCompleteLevel;
        MonoSingleton<GameController>.Instance.location.onUiVisibleChanged -= UpdateIconsVisible;
        MonoSingleton<GameController>.Instance.location.data.onTaskStatusChanged -= UpdateIconsVisible;
        MonoSingleton<GameController>.Instance.location.onDestroy -= OnLocationDestroy;

		MonoSingleton<GameController>.Instance.location.onZoomIn -= OnZoomIn;
		MonoSingleton<GameController>.Instance.location.onZoomOut -= OnZoomOut;
		
		_bus.onEnterStation -= OnEnterStation;
		_bus.onExitStation -= OnExitStation;
		_bus.onEnterGasStation -= OnEnterGasStation;
		_bus.onExitGasStation -= OnExitGasStation;
		_bus.onEnterStarArea -= OnEnterStarArea;
		_bus.onExitStarArea -= OnExitStarArea;
		_bus.car.onMoveAgainstTraffic -= ShowMoveForwardIcon;

		if (_fuelTask != null)
        {
			_fuelTask.onStatusUpdate -= OnFuelTaskUpdate;
		}
	}

	/// <summary>
	/// The empty-gas panel shows exactly while a fuel task exists and is not completed.
	/// </summary>
	private void FuelTaskIconRefresh ()
	{
		if (_fuelTask != null) {
			gasEmptyPanel.SetActive (!_fuelTask.completed);
		} else {
			gasEmptyPanel.SetActive (false);
		}
	}

	/// <summary>
	/// Plays the clouds forward from time 0, but only if an earlier zoom-out marked them shown.
	/// </summary>
	void OnZoomIn()
	{
		if (_cloudsShowed) {
			_cloudsShowed = false;
			cloudAnimation ["CloudsAnim"].time = 0f;
			cloudAnimation ["CloudsAnim"].speed = 1f;
			cloudAnimation.Play ();
        }
    }

	/// <summary>
	/// On the first zoom-out only, plays the clouds in reverse from the end (speed -1, time set to
	/// length) and marks them shown, so repeated zoom-outs do not restart it.
	/// </summary>
	void OnZoomOut()
	{
        if (!_cloudsShowed)
        {
            _cloudsShowed = true;
            cloudAnimation["CloudsAnim"].speed = -1f;
            cloudAnimation["CloudsAnim"].time = cloudAnimation["CloudsAnim"].length;
            cloudAnimation.Play();

        }
    }

	private void OnFuelTaskUpdate (LocationTask obj)
	{
		FuelTaskIconRefresh ();
	}

	/// <summary>
	/// Fires the tutorial trigger on the Animator of the empty-gas panel, which must carry one, and
	/// plays the gas-icon sound.
	/// </summary>
	public void ShowFuelTaskTutorial ()
	{
		var animator = gasEmptyPanel.GetComponent<Animator>();
		animator.SetTrigger("ShowTutorialAnim");
		MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.gas_icon_show);
	}

	/// <summary>
	/// While this object is active, the panel refresh waits 0.6 s in a coroutine; an inactive
	/// object cannot run coroutines, so it refreshes at once instead.
	/// </summary>
	private void RefreshStarsCount ()
	{
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine (RefreshStarsPanel ());
		}
        else
		{
			starsPanel.Refresh ();
		}
	}

	private IEnumerator RefreshStarsPanel () {
		yield return new WaitForSeconds (0.6f);

		starsPanel.Refresh ();
	}

    private void OnBusVisibleChanged (IsoTools.IsoObject isoObj) {
		UpdateIconsVisible ();
	}

	private void OnEnterStation (BusStop busStop) {
		UpdateIconsVisible ();
	}
	
	private void OnExitStation () {
		UpdateIconsVisible ();
	}

	private void OnEnterGasStation () {
		UpdateIconsVisible ();
	}
	
	private void OnExitGasStation () {
		_gasStationVisited = false;
		UpdateIconsVisible ();
	}

	private void OnMinigameExit (CameraHandlerBase camera)
	{
		UpdateIconsVisible ();
	}


	/// <summary>
	/// The citizen becomes current only if none is, so with overlapping areas the one entered
	/// earliest stays current.
	/// </summary>
	private void OnEnterStarArea (CitizenWithStar citizen) {
		_citizensWithStar.Add (citizen);
		if (_currentCitizenWithStar == null)
		{
			_currentCitizenWithStar = citizen;
		}
		UpdateIconsVisible ();
	}

	/// <summary>
	/// Clears current if it is the one leaving, drops it from the list, then promotes the first
	/// remaining citizen. Example: enter A, then B (A current); exit A makes B current; exit B
	/// leaves null and hides the button.
	/// </summary>
	private void OnExitStarArea (CitizenWithStar citizen) {
		if (_currentCitizenWithStar == citizen) {
			_currentCitizenWithStar = null;
		}
        if (_citizensWithStar.Contains(citizen))
        {
            _citizensWithStar.Remove(citizen);
        }

		if (_currentCitizenWithStar == null && _citizensWithStar.Count > 0)
		{
			_currentCitizenWithStar = _citizensWithStar.First ();
		}

		UpdateIconsVisible ();
	}

	/// <summary>
	/// Each button shows only while its bus condition holds and the location UI is visible.
	/// activeInHierarchy is read before SetActive, so iconsVisible becomes true only when some
	/// button goes from hidden to shown; the appear sound then plays once per call and not on every
	/// refresh of buttons already showing. Swapping those two steps would stop the sound from
	/// playing.
	/// </summary>
	public void UpdateIconsVisible () {

		var iconsVisible = false;

		// The fuel button also needs a fuel task, and that the button has not already been used
		// during this gas-station stay.
		bool isFuelVisible = _bus.OnGasStation && _fuelTask != null && !_gasStationVisited && MonoSingleton<GameController>.Instance.location.GetUiVisible();
		iconsVisible = iconsVisible || (isFuelVisible && !fuelButton.gameObject.activeInHierarchy);
		fuelButton.gameObject.SetActive (isFuelVisible);

        bool isDeliverVisible = _bus.CanDeliverPassangers() && MonoSingleton<GameController>.Instance.location.GetUiVisible();
		iconsVisible = iconsVisible || (isDeliverVisible && !passangersDeliverButton.gameObject.activeInHierarchy);
		passangersDeliverButton.gameObject.SetActive (isDeliverVisible);

		bool isBoardVisible = _bus.CanBorderPassangers() && MonoSingleton<GameController>.Instance.location.GetUiVisible();
		iconsVisible = iconsVisible || (isBoardVisible && !passangersBoardButton.gameObject.activeInHierarchy);
		passangersBoardButton.gameObject.SetActive (isBoardVisible);

		bool isTakeStarVisible = _currentCitizenWithStar != null && MonoSingleton<GameController>.Instance.location.GetUiVisible();
		iconsVisible = iconsVisible || (isTakeStarVisible && !takeStarButton.gameObject.activeInHierarchy);
		takeStarButton.gameObject.SetActive (isTakeStarVisible);

        if (iconsVisible)
        {
            MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.button_showed);
        }

	}

	/// <summary>
	/// Every against-traffic event shows the icon and restarts the one-second timer, so the icon
	/// stays up while events keep coming and hides one second after the last one.
	/// </summary>
	private void ShowMoveForwardIcon ()
    {
		onlyMoveForwardIcon.SetActive (true);
		if (_hideMoveForwardIconCor != null)
		{
			StopCoroutine (_hideMoveForwardIconCor);
		}
		_hideMoveForwardIconCor = StartCoroutine (HideMoveForwardIconCor ());
	}

	/// <summary>
	/// Runs only through ShowMoveForwardIcon, which stops any earlier run first.
	/// </summary>
	private IEnumerator HideMoveForwardIconCor ()
	{
		yield return new WaitForSeconds (1);
		onlyMoveForwardIcon.SetActive (false);
	}

	/// <summary>
	/// koof converts screen pixels into units of a 768-high reference. For example, on a
	/// 1536-pixel-high screen koof is 0.5, so pixel y 1000 becomes anchored y 500.
	/// </summary>
	void Update () 
	{
		float koof = 768f / Screen.height;
		// The bus centre is its iso position plus half its size; IsoToScreen's result goes through
		// the camera's WorldToScreenPoint and is then scaled by koof.
		var busCenter = _bus.isoObject.position + _bus.isoObject.size * 0.5f;
		Vector2 screenStarPosiont = _bus.isoObject.isoWorld.IsoToScreen(busCenter);
		Vector2 position = (Vector2)_locationCamera.WorldToScreenPoint(screenStarPosiont);
		position *= koof;

		// A button moves only while its condition holds, so a hidden button keeps its last
		// position.
		if (_bus.OnGasStation) {
			_iconFuelTransform.anchoredPosition = position;
		}
		if (_bus.CanDeliverPassangers()) {
			_iconDeliverTransform.anchoredPosition = position;
		}
		if (_bus.CanBorderPassangers()) {
			_iconBoardTransform.anchoredPosition = position;
		}
		// The take-star button follows the current citizen's centre instead of the bus.
		if (_currentCitizenWithStar != null) {
			var starCenter = _currentCitizenWithStar.isoObject.position + _currentCitizenWithStar.isoObject.size * 0.5f;
            screenStarPosiont = _currentCitizenWithStar.isoObject.isoWorld.IsoToScreen(starCenter);
			position = _locationCamera.WorldToScreenPoint(screenStarPosiont);
			position *= koof;
			_icontakeStarTransform.anchoredPosition = (Vector2)position;
		}
        
        // Level completion is put off until every popup is closed, then handled through
        // CompleteLevel.
        if (_showLevelComplete && locationUiScreen.popupsCount <= 0)
		{
		    CompleteLevel();
		}
    }
	
	/// <summary>
	/// Opens the boarding minigame for the station's passenger type only if boarding is still
	/// possible; the click sound plays either way.
	/// </summary>
	private void OnBoardButtonClick ()
	{
		if (_bus.CanBorderPassangers()) {
            locationUiScreen.ShowBoardingGame(_bus.currentStation.GetPassangersType());
        }

        MonoSingleton<GameController>.Instance.PlayClickSound();
    }
	
	/// <summary>
	/// Unloads the passengers whose goal is this stop, then refreshes the icons at once so the
	/// deliver button hides.
	/// </summary>
	private void OnDeliverButtonClick ()
	{
        if (_bus.CanDeliverPassangers()) {
			_bus.DisambarkArivedPassangers ();
			UpdateIconsVisible ();
			MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.passangers_delivered);
        }

        MonoSingleton<GameController>.Instance.PlayClickSound();
    }
	
	/// <summary>
	/// Clears the pending flag and starts the result coroutine; _completeCourStarted blocks every
	/// later call, so the tasks screen opens at most once per instance.
	/// </summary>
	private void  CompleteLevel()
	{
	    if (!_completeCourStarted)
	    {
	        _showLevelComplete = false;
	        _completeCourStarted = true;
			StartCoroutine(ShowResultScreen());
	    }
	}
    private void OnCompleteLevel()
    {
        _showLevelComplete = true;
    }

    /// <summary>
    /// Marks the station as used before opening the gas-station game, so the next icon update hides
    /// the fuel button until the bus leaves.
    /// </summary>
    private void OnFuelBtnClick ()
	{
		_gasStationVisited = true;
        MonoSingleton<GameController>.Instance.PlayClickSound();
        locationUiScreen.ShowGasStationGame();
	}

	/// <summary>
	/// Consumes the current citizen's star; the button is shown only while a current citizen
	/// exists.
	/// </summary>
	private void OnCitizenStarClick ()
    {
		MonoSingleton<GameController>.Instance.PlayClickSound();

        _currentCitizenWithStar.Consume();
	}

    /// <summary>
    /// Waits half a second before opening the tasks screen.
    /// </summary>
    private IEnumerator ShowResultScreen()
    {
        yield return new WaitForSeconds(0.5f);

        locationUiScreen.ShowTasksScreen();
    }
}

}
