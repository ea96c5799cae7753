/*
 * Popup for the lumberjack boarding minigame. It takes its LumberjackBoardingMinigameData from
 * screenData and listens to that data's boarding event. Each boarded passenger is then moved from
 * the bus's current station onto the bus. OnAllPassangersBorded plays the back button's animation
 * and the win sound. Exiting unsubscribes from the data, releases the minigame camera, closes the
 * popup and reselects the bus car.
 */
using Data.Passangers;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.UI;

public class EPopupBoardingLumberjacks : BaseScreen
{
    private LumberjackBoardingMinigameData _data;
    public Button btnBack;
    public BusSatusPanel statusPanel;
    private Animation _animation;
    public LumberjackBoardingMinigameData data
    {
        get { return _data; }
    }

    protected override void OnAdd()
    {
        // A missing screenData, or one of any other type, stops the popup from opening with an
        // exception.
        if (screenData != null && screenData is LumberjackBoardingMinigameData)
        {
            _data = screenData as LumberjackBoardingMinigameData;
        }
        else
        {
            throw new UnityException("Popup needs BoardingData.");
        }

        _animation = btnBack.GetComponent<Animation>();
        _animation.Stop();
        // Rewinding the clip keeps the back button still until the win animation is played.
        _animation["BtnTipAnim"].time = 0;

        RegisterButton(btnBack, OnExit);
        statusPanel.Init(GameController.Instance.location.bus.data);
        _data.onPassangerBordered += OnPassangerBordered;

        base.OnAdd();
    }

    private void OnPassangerBordered(PassangerData passanger)
    {
        // The passenger is removed from the station before it is boarded, so it is never listed in
        // both places.
        GameController.Instance.location.bus.currentStation.RemovePassanger(passanger);
        GameController.Instance.location.bus.BoardPassanger(passanger);
    }

    public void OnAllPassangersBorded()
    {
        _animation.Play();
        GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.minigame_wining);
    }

    protected override void OnExit()
    {
        // Detaching first stops later boarding events from this data reaching a closed popup.
        _data.onPassangerBordered -= OnPassangerBordered;
        GameController.Instance.location.minigameCamera.ReleaseControl();
        GameController.Instance.screenManager.ClosePopup(screenId);
        GameController.Instance.location.bus.car.Select();
    }
}
