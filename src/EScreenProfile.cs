/*
 * Profile popup whose close button closes the popup by this screen's own screenId instead of
 * switching screens.
 */
using Engine.Abstract;
using UnityEngine;
using UnityEngine.UI;

public class EScreenProfile : BaseScreen
{
    public Button btnClose;

    protected override void OnAdd()
    {
        RegisterButton(btnClose, OnExit);

        base.OnAdd();
    }

    protected override void OnExit()
    {
        MonoSingleton<GameController>.Instance.screenManager.ClosePopup(screenId);
    }
}
