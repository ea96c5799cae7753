/*
 * Full-version purchase popup that switches among four panels: the main offer, a loading view,
 * success and failure. Purchase goes through the parental gate, and only after the gate completes
 * does the popup show loading and ask PurchaseHandler to buy. PurchaseHandler's success and fail
 * events then pick the panel, and its initialize event fills in the price. These handlers are
 * attached on open and detached in OnExit.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class EPopupBuyFullVersion : BaseScreen
{
    public Button btnPurchase;
    public Button btnRestorePurchase;
    public Button btnBack;
    public Text priceText;
    public GameObject mainPanel;
    public GameObject succesPanel;
    public GameObject failPanel;
    public GameObject loading;

    protected override void OnAdd()
    {
        RegisterButton(btnBack, OnExit);
        RegisterButton(btnPurchase, OnPurchase);
        RegisterButton(btnRestorePurchase, OnRestorePurchase);

        mainPanel.SetActive(true);
        succesPanel.SetActive(false);
        failPanel.SetActive(false);
        loading.SetActive(false);

        base.OnAdd();

        // onInitialize covers a store that finishes setting up while the popup is open; the
        // initialized check below covers one that was already set up.
        PurchaseHandler.Instance.onInitialize += UpdatePriceLabel;
        PurchaseHandler.Instance.onPurchaseSuccess += OnPurchaseSuccess;
        PurchaseHandler.Instance.onPurchaseFail += OnPurchaseFail;

        if (PurchaseHandler.Instance.initialized)
        {
            UpdatePriceLabel();
        }

        // The restore button is shown only on iPhone and macOS players.
        btnRestorePurchase.gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer ||
                                                Application.platform == RuntimePlatform.OSXPlayer);
    }

    private void OnPurchase()
    {
        // Loading, the buy request and the click analytics event all wait for the parental gate to
        // complete; nothing happens if it does not.
        GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.PARENT_GATE_POPUP,
            new ParentalGatePopupData
            {
                onComplete = () =>
                {
                    OnLoading();
                    PurchaseHandler.Instance.BuyFullVersion();
                    Analytics.CustomEvent("PURCHASE_CLICK");
                }
            });
    }

    private void OnRestorePurchase()
    {
        // Restoring does not switch to the loading panel; any result still arrives through the
        // success and fail handlers.
        PurchaseHandler.Instance.RestorePurchases();
    }

    private void OnLoading()
    {
        mainPanel.SetActive(false);
        succesPanel.SetActive(false);
        failPanel.SetActive(false);
        loading.SetActive(true);
    }

    private void OnPurchaseSuccess(Product product)
    {
        // Events for other product ids are ignored, so only the product with id fullversion
        // changes the panels.
        if (string.Equals(product.definition.id, "fullversion"))
        {
            mainPanel.SetActive(false);
            succesPanel.SetActive(true);
            failPanel.SetActive(false);
            loading.SetActive(false);
        }
    }

    private void OnPurchaseFail(Product product)
    {
        // A failure for this product shows only the fail panel and hides loading.
        if (string.Equals(product.definition.id, "fullversion"))
        {
            mainPanel.SetActive(false);
            succesPanel.SetActive(false);
            failPanel.SetActive(true);
            loading.SetActive(false);
        }
    }

    protected override void OnExit()
    {
        PurchaseHandler.Instance.onInitialize -= UpdatePriceLabel;
        PurchaseHandler.Instance.onPurchaseSuccess -= OnPurchaseSuccess;
        PurchaseHandler.Instance.onPurchaseFail -= OnPurchaseFail;
        // The popup is closed by its fixed id instead of screenId.
        GameController.Instance.screenManager.ClosePopup(ScreenIds.Screens.BUY_FULL_VERSION_POPUP);
    }

    private void UpdatePriceLabel()
    {
        var product = PurchaseHandler.Instance.GetBuyFullVersionPurchaseDetails();
        // If no product details come back, the price label keeps its current text.
        if (product != null)
        {
            // The price reads as currency code, space, localized price; for example, a code of USD
            // with a price of 2.99 gives USD 2.99.
            priceText.text = product.isoCurrencyCode + " " + product.localizedPrice;
        }
    }
}
