/*
 * Yes/no confirmation popup built from ExitData. The data's caption and warning texts fill the
 * labels. Pressing a button only stores the matching callback and closes the popup; the callback
 * runs later, in OnClose.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EScreenExit : BaseScreen
{
    public Button btnYes;
    public Button btnNo;
    public Text caption;
    public Text warning;
    private ExitData _data;
    private Action finalCallback;

    protected override void OnAdd()
    {
        if (screenData != null && screenData is ExitData)
        {
            _data = (ExitData)screenData;
        }
        else
        {
            throw new UnityException("Exit needs callbacks. Please pass a ExitData.");
        }

        RegisterButton(btnYes, Yes);
        RegisterButton(btnNo, No);

        caption.text = _data.captionText;
        warning.text = _data.warningText;

        base.OnAdd();
    }

    void Yes()
    {
        // The callback is stored instead of called, so it runs only after the popup closes.
        finalCallback = _data.yesCallback;
        GameController.Instance.screenManager.ClosePopup(screenId);
    }

    void No()
    {
        finalCallback = _data.noCallback;
        GameController.Instance.screenManager.ClosePopup(screenId);
    }

    protected override void OnClose()
    {
        // If the popup closes without either button, finalCallback is still null and nothing runs.
        if (finalCallback != null)
        {
            finalCallback();
        }

        base.OnClose();
    }
}

/// <summary>
/// Holds a callback for each answer and the two label texts shown by EScreenExit.
/// </summary>
public class ExitData
{
    public Action yesCallback;
    public Action noCallback;
    public string captionText;
    public string warningText;

    public ExitData(Action yCall, Action nCall, string captionText, string warningText)
    {
        yesCallback = yCall;
        noCallback = nCall;
        this.captionText = captionText;
        this.warningText = warningText;
    }
}
