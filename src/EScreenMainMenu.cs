/*
 * Main menu screen. Play opens level selection, shop opens the bus market and info opens the
 * options screen, and the main menu audio snapshot is set on entry. Exit asks for confirmation
 * through the exit popup, which has a caption and no description, and quits the application when
 * confirmed. Closing the screen sets the user's immediateAdInMainMenuEnabled flag.
 */
using Engine.Abstract;
using UnityEngine;
using UnityEngine.UI;
using TelviNor.Advertising;

public class EScreenMainMenu : BaseScreen
{
    public Button btnPlay;
    public Button btnShop;
    public Button btnInfo;

    public ImmediateAd immediateAdController;

    protected override void OnAdd()
    {

        RegisterButton(btnPlay, Play);
        RegisterButton(btnShop, GoToShop);
        RegisterButton(btnInfo, GoToInfo);

        MonoSingleton<GameController>.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.MAIN_MENU, 0f);

        base.OnAdd();
    }

    protected override void OnClose()
    {
        // Set on every close of this screen, before the base class closes it.
        MonoSingleton<GameController>.Instance.userInfo.immediateAdInMainMenuEnabled = true;

        base.OnClose();
    }

    void Play()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_LEVEL_SELECTION);
    }

    void Options()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_OPTIONS);
    }

    void GoToShop()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_BUS_MARKET);
    }

    /// <summary>
    /// The info button leads to the same options screen that Options opens.
    /// </summary>
    void GoToInfo()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_OPTIONS);
    }

    void Profile()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.SCREEN_PROFILE_POP_UP);
    }

    void ClearProgress()
    {
        MonoSingleton<GameController>.Instance.userInfo.ClearProgress();
    }

    void SwitchBoughtState()
    {
        MonoSingleton<GameController>.Instance.userInfo.isFullVersion = !MonoSingleton<GameController>.Instance.userInfo.isFullVersion;
    }

    private void ShowParentGate() {
        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.PARENT_GATE_POPUP, new ParentalGatePopupData() {
            onComplete = () => {
                // The parental gate's completion callback only logs.
                Debug.Log("OK");
            }
        });
    }

    protected override void OnExit()
    {
        ExitData exitData = new ExitData(ExitConfirmed, ExitDenied, LanguageManager.Instance.GetTextValue("ExitPopoup.Caption"), string.Empty);

        MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.SCREEN_EXIT_POP_UP, exitData);
    }

    private void ExitConfirmed()
    {
        Debug.Log("Exit Confirmed. Exiting...");
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }

    private void ExitDenied()
    {
        Debug.Log("Exit Denied");
    }
}
