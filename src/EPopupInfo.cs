/*
 * Message popup. InfoPopupData supplies the text shown and an action, which is dispatched from
 * OnClose after the close button closes the popup.
 */
using System;
using UnityEngine.UI;

public class EPopupInfo : BaseScreen
{
    public Button btnClose;
    public Text text;
    private InfoPopupData _data;
    private Action finalCallback;

    protected override void OnAdd()
    {
        // Without InfoPopupData the popup throws instead of opening.
        if (screenData != null && screenData is InfoPopupData)
        {
            _data = (InfoPopupData)screenData;
        }
        else
        {
            throw new System.Exception("Info popup need InfoPopupData");
        }

        text.text = _data.text;

        RegisterButton(btnClose, OnExit);

        base.OnAdd();
    }

    protected override void OnExit()
    {
        GameController.Instance.screenManager.ClosePopup(screenId);
        base.OnExit();
    }

    protected override void OnClose()
    {
        // The onClose action runs as the popup closes; EScreenBusMarket passes an empty lambda
        // here.
        Flunity.Utils.EventUtil.Dispatch(_data.onClose);
        base.OnClose();
    }
}

/// <summary>
/// The text to display plus the action to run when the popup closes.
/// </summary>
public class InfoPopupData
{
    public string text;
    public Action onClose;
    public InfoPopupData(string text, Action onClose)
    {
        this.text = text;
        this.onClose = onClose;
    }
}
