/*
 * Popup for the pupils boarding minigame. It takes its PupilsBoardingMinigameData from screenData
 * and listens to that data's boarding event. Each boarded pupil is moved from the bus's current
 * station onto the bus. OnAllPassangersBorded plays the back button's animation and the pupils win
 * sound. Exiting also applies the data's seat list to the location before the camera is released
 * and the popup closes.
 */
using Data.Minigames.BoardingGame;
using Data.Passangers;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.UI;

public class EPopupBoardingPupils : BaseScreen
{
    private PupilsBoardingMinigameData _data;
    private Animation _animation;
    public PupilsBoardingMinigameData data
    {
        get { return _data; }
    }

    public Button btnBack;
    public BusSatusPanel statusPanel;

    protected override void OnAdd()
    {
        // A missing screenData, or one of any other type, stops the popup from opening with an
        // exception.
        if (screenData != null && screenData is PupilsBoardingMinigameData)
        {
            _data = screenData as PupilsBoardingMinigameData;
        }
        else
        {
            throw new UnityException("Popup needs BoardingData.");
        }

        _animation = btnBack.GetComponent<Animation>();
        _animation.Stop();
        // Time zero and a stopped clip keep the back button at rest until the win animation plays.
        _animation["BtnTipAnim"].time = 0;

        RegisterButton(btnBack, OnExit);
        statusPanel.Init(GameController.Instance.location.bus.data);
        _data.onPassangerBordered += OnPassangerBordered;

        base.OnAdd();
    }

    private void OnPassangerBordered(PassangerData passanger)
    {
        // The station loses the pupil before the bus gains it.
        GameController.Instance.location.bus.currentStation.RemovePassanger(passanger);
        GameController.Instance.location.bus.BoardPassanger(passanger);
    }

    public void OnAllPassangersBorded()
    {
        _animation.Play();
        GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.pupils_minigame_wining);
    }

    protected override void OnExit()
    {
        _data.onPassangerBordered -= OnPassangerBordered;
        // The seat layout from the minigame data is applied to the location while the popup is
        // still open, before control is handed back.
        GameController.Instance.location.ApplySeatsConfig(data.seats);
        GameController.Instance.location.minigameCamera.ReleaseControl();
        GameController.Instance.screenManager.ClosePopup(screenId);
        GameController.Instance.location.bus.car.Select();
    }
}
