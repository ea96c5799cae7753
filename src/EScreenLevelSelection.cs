/*
 * Shows the level grid. Each level button gets a handler built by SelectLevel, and
 * RefreshLevelButtons sets every button's state from the user's available and completed levels.
 * Changes to the full version flag, subscribed in OnAdd and dropped in OnClose, refresh both the
 * buttons and the purchase panel, which is visible only without the full version. A rate popup may
 * open on entry, and a playable level loads the scene named in its LocationData.
 */
using System;
using System.Collections.Generic;
using Engine.Abstract;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.UI;

public class EScreenLevelSelection : BaseScreen
{
    public List<LoadLevelButton> levelButtons;
    public Button btnBack;
    public Button btnShop;
    public Button btnPurchase;

    public GameObject purchasePanel;

    protected override void OnAdd()
    {
        foreach (var lb in levelButtons)
        {
            RegisterButton(lb.button, SelectLevel(lb));
        }

        RegisterButton(btnBack, OnExit);
        RegisterButton(btnShop, GoToShop);
        RegisterButton(btnPurchase, OnPurchaseFullVersionClick);

        MonoSingleton<GameController>.Instance.userInfo.onFullVersionValueUpdate += onFullVersionValueUpdate;

        RefreshLevelButtons();
        RefreshPurchasePanel();

        MonoSingleton<GameController>.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.MAIN_MENU, 0f);

        // Right after the rate popup is shown, the current appVersion is stored as
        // lastRateAppVersion.
        if (MonoSingleton<GameController>.Instance.userInfo.RateNeeded()) {
            MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.RATE_US_POPUP);
            MonoSingleton<GameController>.Instance.userInfo.lastRateAppVersion = MonoSingleton<GameController>.Instance.userInfo.appVersion;
        }

        base.OnAdd();
    }

    protected override void OnClose()
    {
        MonoSingleton<GameController>.Instance.userInfo.onFullVersionValueUpdate -= onFullVersionValueUpdate;

        base.OnClose();
    }

    protected override void OnExit()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_MAIN_MENU);
    }

    private void GoToShop()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_BUS_MARKET);
    }

    /// <summary>
    /// Returns a closure over the given button, so each registered handler knows its own level. A
    /// locked button opens the buy popup only when the level is unavailable and there is no full
    /// version; a locked but available level does nothing. Any other state loads the level.
    /// </summary>
    System.Action SelectLevel(LoadLevelButton button)
    {
        return ()=>
        {

            if(button.state == LevelButtonState.LOCKED)
            {
                if(!MonoSingleton<GameController>.Instance.userInfo.IsLevelAvaliable(button.levelID) && !MonoSingleton<GameController>.Instance.userInfo.isFullVersion) 
                {        
                    MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.BUY_FULL_VERSION_POPUP);
                }
            }
            else
            {
                GoLevel(button.levelID);
            }
        };
    }

    void GoLevel(int level)
    {
        var data = LocationData.GetDataById(level);

        MonoSingleton<GameController>.Instance.sceneManager.Load(data.scene, true);
    }

    private void OnPurchaseFullVersionClick() {
        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.BUY_FULL_VERSION_POPUP);
    }

    private void onFullVersionValueUpdate() {
        RefreshPurchasePanel();
        RefreshLevelButtons();
    }

    void RefreshPurchasePanel()
    {
        purchasePanel.SetActive(!MonoSingleton<GameController>.Instance.userInfo.isFullVersion);
        btnPurchase.gameObject.SetActive(!MonoSingleton<GameController>.Instance.userInfo.isFullVersion);
    }

    private void RefreshLevelButtons()
    {
        var userInfo = MonoSingleton<GameController>.Instance.userInfo;
        foreach (var lb in levelButtons)
        {
            if(userInfo.IsLevelAvaliable(lb.levelID)) 
            {
                // Among available levels, the state follows completedLevels. With 3 completed,
                // levels 1 to 3 are UNLOCKED, level 4 is LAST_OPENED and higher available levels
                // are LOCKED.
                if(lb.levelID - 1 < userInfo.completedLevels) 
                {
                    lb.SetState(LevelButtonState.UNLOCKED); 
                }
                else if(lb.levelID - 1 == userInfo.completedLevels) 
                {
                    lb.SetState(LevelButtonState.LAST_OPENED);
                }
                else 
                {
                    lb.SetState(LevelButtonState.LOCKED);
                }

                // When completedLevels is 9, the level last played is marked LAST_OPENED,
                // overriding UNLOCKED.
                if(MonoSingleton<GameController>.Instance.userInfo.completedLevels == 9 && lb.levelID == MonoSingleton<GameController>.Instance.userInfo.LastLevelPlayed) {
                    lb.SetState(LevelButtonState.LAST_OPENED);
                }
            }
            else {
                // Unavailable levels are LOCKED regardless of progress.
                lb.SetState(LevelButtonState.LOCKED);
            }
        }
    }
}
