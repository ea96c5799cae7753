/*
 * Shop screen with three pack buttons, whose handlers only log the chosen pack, and a back button
 * returning to the previous screen.
 */
using System;
using Engine.Abstract;
using UnityEngine;
using UnityEngine.UI;

public class EScreenShop : BaseScreen
{
    public Button btnSmallPack;
    public Button btnMediumPack;
    public Button btnBigPack;
    public Button btnBack;

    protected override void OnAdd()
    {
        RegisterButton(btnSmallPack, PurchaseItem("small"));
        RegisterButton(btnMediumPack, PurchaseItem("medium"));
        RegisterButton(btnBigPack, PurchaseItem("big"));
        RegisterButton(btnBack, OnExit);

        base.OnAdd();
    }

    protected override void OnExit()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(_previousScreenId);
    }

    /// <summary>
    /// Builds a handler bound to one pack ID, so each button passes its own ID to Buy.
    /// </summary>
    System.Action PurchaseItem(string purchaseId)
    {
        return ()=>
        {
            Buy(purchaseId);
        };
    }

    void Buy (string purchaseId) {
        // An ID matching none of the three cases is ignored.
        switch (purchaseId)
        {
            case "small":
                Debug.Log("Small Pack Purchased");
                break;
            case "medium":
                Debug.Log("Medium Pack Purchased");
                break;
            case "big":
                Debug.Log("Big Pack Purchased");
                break;
        }
    }
}
