/*
 * Gas station minigame popup. When the fuel column reports that it is empty, the popup completes
 * the location's FUEL one-step task if there is one. It also logs a MINIGAME_COMPLETE analytics
 * event and plays the back button's win animation and sound. The data object is only checked for
 * its type. Exiting stops coroutines, releases the minigame camera, closes the popup and reselects
 * the bus car.
 */
using System.Collections.Generic;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class EPopupGasStationMinigame : BaseScreen
{
    public FuelColumnController column;
    public Button btnBack;
    private GasStationgMinigameData _data;
    private Animation _completeAnimation;
    public GasStationgMinigameData data { get { return _data; } }

    protected override void OnAdd()
    {
        if (screenData != null && screenData is GasStationgMinigameData)
        {
            _data = (GasStationgMinigameData)screenData;
        }
        else
        {
            throw new UnityException("Popup needs GasStationgMinigameData.");
        }

        RegisterButton(btnBack, OnExit);
        column.onBecomeEmpty += OnColumnEmpty;

        _completeAnimation = btnBack.GetComponent<Animation>();
        // Zeroing the time, rewinding and stopping keep the button at its first frame until the
        // column empties.
        _completeAnimation["BtnTipAnim"].time = 0;
        _completeAnimation.Rewind();
        _completeAnimation.Stop("BtnTipAnim");

        base.OnAdd();
    }

    private void OnColumnEmpty()
    {
        OneStepTask task = GameController.Instance.location.data.GetOneStepTaskByType(OneStepTaskType.FUEL);
        // A location without a FUEL task still gets the analytics event and the win feedback.
        if (task != null) task.Complete();

        Analytics.CustomEvent("MINIGAME_COMPLETE", new Dictionary<string, object>
        {
            {"name", "GAS_STATION"}
        });

        _completeAnimation.Play();
        GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.minigame_wining);
    }

    protected override void OnExit()
    {
        StopAllCoroutines();
        GameController.Instance.location.minigameCamera.ReleaseControl();
        GameController.Instance.screenManager.ClosePopup(screenId);
        GameController.Instance.location.bus.car.Select();
    }
}
