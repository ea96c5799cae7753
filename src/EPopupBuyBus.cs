/*
 * Tutorial popup about buying a bus. Opening it marks the tutorial as shown, so EScreenBusMarket
 * does not open it again, and its exit button closes it.
 */
using UnityEngine.Analytics;
using UnityEngine.UI;
public class EPopupBuyBus : BaseScreen
{
    public Button btnExit;

    protected override void OnAdd()
    {
        RegisterButton(btnExit, OnExit);

        GameController.Instance.userInfo.buyBusTutorialShowed = true;

        base.OnAdd();
    }

    protected override void OnExit()
    {
        GameController.Instance.screenManager.ClosePopup(screenId);
        base.OnExit();
    }
}
