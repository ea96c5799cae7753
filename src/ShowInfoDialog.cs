/*
 * Opens the info popup with the given text and only marks the action completed when the popup's
 * close callback fires.
 */
using Data.PopupDatas;
using Engine.Abstract;
using Engine.Dialog;
using Engine.Popup;
using Engine.Tutorial;
using Flunity;
using UnityEngine.Assertions;

public class ShowInfoDialog : TutorialActionBase
{
    private DisplayContainer _container;
    private TextField _field;
    private string _text;

    public ShowInfoDialog(string text)
    {
        _text = text;
    }

    public override void Invoke()
    {
        // OnClose is handed to the popup, so the chain waits here until the player closes it.
        GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.INFO_POPUP, new InfoPopupData(_text, OnClose));
    }

    private void OnClose()
    {
        completed = true;
    }
}
