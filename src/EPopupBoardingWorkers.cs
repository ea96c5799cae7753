/*
 * Popup for the workers boarding minigame. It takes its WorkersBoardingMinigameData from
 * screenData and moves each passenger reported by the data's boarding event from the bus's current
 * station onto the bus. OnAllPassangersBorded plays the back button's completion animation and the
 * win sound. Exiting unsubscribes from the data, releases the minigame camera, closes the popup
 * and reselects the bus car.
 */
using Flunity.Utils;
using UnityEngine;
using UnityEngine.UI;

public class EPopupBoardingWorkers : BaseScreen
{
    private WorkersBoardingMinigameData _data;
    private Animation _completeAnimation;
    public Button btnBack;
    public BusSatusPanel statusPanel;
    public WorkersBoardingMinigameData data
    {
        get { return _data; }
    }

    protected override void OnAdd()
    {
        // Any screenData that is missing or of another type throws, so the popup never runs
        // without its data.
        if (screenData != null && screenData is WorkersBoardingMinigameData)
        {
            _data = screenData as WorkersBoardingMinigameData;
        }
        else
        {
            throw new UnityException("Popup needs BoardingData.");
        }

        RegisterButton(btnBack, OnExit);

        _completeAnimation = btnBack.GetComponent<Animation>();
        _completeAnimation.Stop();
        // The completion clip is stopped at time zero, so it only plays when OnAllPassangersBorded
        // calls it.
        _completeAnimation["BtnTipAnim"].time = 0;

        statusPanel.Init(GameController.Instance.location.bus.data);
        _data.onPassangerBordered += OnPassangerBordered;

        base.OnAdd();
    }

    protected override void OnExit()
    {
        _data.onPassangerBordered -= OnPassangerBordered;
        GameController.Instance.location.minigameCamera.ReleaseControl();
        GameController.Instance.screenManager.ClosePopup(screenId);
        GameController.Instance.location.bus.car.Select();
    }

    private void OnPassangerBordered(Data.Passangers.PassangerData passanger)
    {
        // Removal from the station comes before boarding, so the worker is never counted in both.
        GameController.Instance.location.bus.currentStation.RemovePassanger(passanger);
        GameController.Instance.location.bus.BoardPassanger(passanger);
    }

    public void OnAllPassangersBorded()
    {
        _completeAnimation.Play();
        GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.minigame_wining);
    }
}
