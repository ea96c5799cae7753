/*
 * Drives the in-game HUD for one location. OnAdd requires a LocationData as screen data, hands it
 * to the shared GameController location, wires the back, tasks and zoom buttons, and sets the
 * location audio snapshot. Boarding minigames are dispatched through a dictionary from passenger
 * type to a method that builds popup data from the bus's current station and opens the matching
 * popup. While popups are open, the HUD content is hidden and the paused audio snapshot is used;
 * both come back once the popup count drops to zero. Exiting asks for confirmation first, then
 * logs an analytics event and loads level selection in the main menu scene.
 */
using System;
using System.Collections.Generic;
using Data.Minigames.BoardingGame;
using Engine.Abstract;
using Engine.Car;
using Engine.Components.Minigame;
using TeltetecCommon;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

using Data.Passangers;

public class EScreenInGame : BaseScreen
{
    public Button btnBack;
    public Button btnTasks;
    public Button btnZoom;

    public GameObject content;

    public BusUIController ui;

    /// <summary>
    /// _bus is read by all three boarding methods through currentStation, so the bus property must
    /// be set before ShowBoardingGame runs.
    /// </summary>
    private CarBus _bus;
    public CarBus bus
    {
        get { return _bus; }
        set { _bus = value; }
    }

    private LocationData _data;

    private Dictionary<PassangerType, Action> _boardingMinigames;

    /// <summary>
    /// Ticket price bounds per level ID. Only levels 1 to 9 have entries, so a level outside that
    /// range makes ShowWorkersBoardingMinigame throw KeyNotFoundException. Level 7, for example,
    /// gives 6 and 7.
    /// </summary>
    private static Dictionary<int, TicketPriceRange> ticketPriceMap = new Dictionary<int, TicketPriceRange>()
    {
        { 1, new TicketPriceRange( 3, 4) },
        { 2, new TicketPriceRange( 3, 4) },
        { 3, new TicketPriceRange( 3, 4) },
        { 4, new TicketPriceRange( 4, 5) },
        { 5, new TicketPriceRange( 4, 5) },
        { 6, new TicketPriceRange( 4, 5) },
        { 7, new TicketPriceRange( 6, 7) },
        { 8, new TicketPriceRange( 8, 9) },
        { 9, new TicketPriceRange( 8, 9) },
    };

    protected override void OnAdd()
    {
        _boardingMinigames = new Dictionary<PassangerType, Action>()
        {
            {PassangerType.PUPIL, ShowPupilsBoardingMinigame },
            {PassangerType.WORKER, ShowWorkersBoardingMinigame },
            {PassangerType.LUMBERJACK, ShowLumberjacksBoardingMinigame }
        };

        // The is check also rejects null, so missing or wrong screen data throws before anything
        // is registered.
        if (screenData != null && screenData is LocationData) {
            _data = screenData as LocationData;
        } else {
            throw new UnityException("InGame needs a levelId. Please pass a InGameData."); 
        }        
                  
        MonoSingleton<GameController>.Instance.location.data = _data;
        MonoSingleton<GameController>.Instance.location.onInit += OnLocationInit;

        RegisterButton(btnBack, OnExit);
        RegisterButton(btnTasks, OnBtnTasksClick);
        RegisterButton(btnZoom, OnBtnZoomClick);

        ui.Init();

        MonoSingleton<GameController>.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.LOCATION, 0f);

        // When the location is already initialized, the zoom setup happens here; otherwise
        // OnLocationInit, subscribed above, does it when onInit fires.
        if(MonoSingleton<GameController>.Instance.location.inited) {
            MonoSingleton<GameController>.Instance.location.mapScrollCamera.onZoomEnableChange += OnZoomEnableChange;
            btnZoom.gameObject.SetActive(MonoSingleton<GameController>.Instance.location.mapScrollCamera.GetZoomEnabled());
        }

        base.OnAdd();
    }

    private void OnBtnTasksClick() {
        ShowTasksScreen();
    }

    private void OnBtnZoomClick() {
        MonoSingleton<GameController>.Instance.location.mapScrollCamera.TrigerZoom();
    }

    protected override void OnExit()
    {
        ExitData exitData = new ExitData(ExitConfirmed, ExitDenied,
            LanguageManager.Instance.GetTextValue("ExitPopoup.Caption"),
            LanguageManager.Instance.GetTextValue("ExitPopoup.Desription"));
        
        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.SCREEN_EXIT_POP_UP, exitData);
    }

    private void ExitConfirmed()
    {
        // The interruption event is sent with the level number before the location is destroyed
        // and level selection loads.
        var tag = "LEVEL_INTERRUPTED";

        var param = new Dictionary<string, object>();
        param.Add("levelNum", _data.levelID);

        Analytics.CustomEvent(tag, param);

        MonoSingleton<GameController>.Instance.location.Destroy();
        MonoSingleton<GameController>.Instance.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE, ScreenIds.Screens.SCREEN_LEVEL_SELECTION, false);
    }

    private void ExitDenied()
    {
        Debug.Log("Exit Denied");
    }

    public override void OnPopupShowed()
    {
        base.OnPopupShowed();

        MonoSingleton<GameController>.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.LOCATION_PAUSE, 0f);
    }

    public override void OnPopupClosed()
    {
        base.OnPopupClosed();

        // Checked after the base class handles the close, so HUD content and normal audio return
        // only when no popup is left open.
        if(popupsCount <= 0) {
            MonoSingleton<GameController>.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.LOCATION, 0f);
            content.SetActive(true);
        }
    }

    public void ShowBoardingGame(PassangerType passangerType)
    {
        if(passangerType == PassangerType.EMPTY) {
            return;
        }

        // A type other than PUPIL, WORKER, LUMBERJACK or EMPTY throws KeyNotFoundException here.
        // In this class, only OnPopupClosed shows the HUD again, and only once no popups are left.
        _boardingMinigames[passangerType]();
        content.SetActive(false);

        MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.minigame_showed);
        MonoSingleton<GameController>.Instance.location.minigameCamera.TryGetControl();
    }

    void ShowPupilsBoardingMinigame()
    {
        var data = new PupilsBoardingMinigameData();
        data.bordingPassangers = _bus.currentStation.GetPassangers<PupilPassanger>();

        // Gets the station's pupils and the location's seat collection before that same collection
        // goes to the popup as its seats.
        PupilSeatData.CreateSeatsForPupils(data.bordingPassangers, _data.pupilsSeats);

        data.seats = _data.pupilsSeats;
        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.PUPILS_BOARDING_MINIGAME, data);
    }

    void ShowWorkersBoardingMinigame()
    {
        var data = new WorkersBoardingMinigameData();
        data.bordingPassangers = _bus.currentStation.GetPassangers<WorkerPassanger>();
        // Uses the level ID of the data OnAdd gave the location; RandomUtil.RandomInt then picks
        // the price from the range's min and max.
        TicketPriceRange priceRange = ticketPriceMap[MonoSingleton<GameController>.Instance.location.data.levelID];
        data.ticketPrice = Flunity.Utils.RandomUtil.RandomInt(priceRange.min, priceRange.max);

        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.WORKERS_BOARDING_MINIGAME, data);
    }

    void ShowLumberjacksBoardingMinigame()
    {
        var data = new LumberjackBoardingMinigameData();
        data.bordingPassangers = _bus.currentStation.GetPassangers<LumberjackPassanger>();

        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.WORKERS_LUMBERJACKS_MINIGAME, data);
    }

    /// <summary>
    /// Unlike ShowBoardingGame, this leaves the HUD content visible while taking the minigame
    /// camera.
    /// </summary>
    public void ShowGasStationGame()
    {
        var data = new GasStationgMinigameData();

        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.GAS_STATION_POP_UP, data);
        MonoSingleton<GameController>.Instance.location.minigameCamera.TryGetControl();
    }

    public void ShowTasksScreen()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.SCREEN_SUMMARY);
    }

    /// <summary>
    /// Unsubscribes itself first, so the zoom setup runs once for this subscription.
    /// </summary>
    private void OnLocationInit() {
        MonoSingleton<GameController>.Instance.location.onInit -= OnLocationInit;

        MonoSingleton<GameController>.Instance.location.mapScrollCamera.onZoomEnableChange += OnZoomEnableChange;
        btnZoom.gameObject.SetActive(MonoSingleton<GameController>.Instance.location.mapScrollCamera.GetZoomEnabled());
    }

    private void OnZoomEnableChange(bool state) {
        btnZoom.gameObject.SetActive(state);
    }
}

public struct TicketPriceRange 
{
    public int min;
    public int max;

    public TicketPriceRange(int min, int max) 
    {
        this.max = max;
        this.min = min;
    }
}
