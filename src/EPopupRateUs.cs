/*
 * Rate-us popup. When the rate listener reports a click with a URL, it opens the parental gate,
 * which opens that URL only once the gate completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class EPopupRateUs : BaseScreen
{
    public Button btnBack;
    public RateOnClick rateClickListener;

    protected override void OnAdd()
    {
        RegisterButton( btnBack, OnExit);
        rateClickListener.onRateClick += OnRateClick;
        base.OnAdd();
    }

    protected override void OnExit()
    {
        GameController.Instance.screenManager.ClosePopup(ScreenIds.Screens.RATE_US_POPUP);
    }

    private void OnRateClick(string url)
    {
        GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.PARENT_GATE_POPUP,
            new ParentalGatePopupData
            {
                onComplete =  () => 
                    Application.OpenURL(url)
            });
        // This popup closes at once, without waiting for the gate's result.
        OnExit();
    }
}
