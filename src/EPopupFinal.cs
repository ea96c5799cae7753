/*
 * End-of-game popup that awards stars and animates them. OnAdd starts the displayed count at the
 * saved star count. It then adds one star per entry in starAnims to the saved total, guarded by
 * completeStarsAdded so the award is given only once. When the popup is ready, a coroutine plays
 * each star animation in turn and bumps the displayed count after each one.
 */
using System.Collections;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class EPopupFinal : BaseScreen
{
    public Button btnMenu;
    public StarsPanelController starPanel;
    public UnityEngine.Animation[] starAnims;
    private int _totalStarsCount;

    protected override void OnReady()
    {
        StartCoroutine(StarsAnimCor());
        GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.game_win);
        base.OnReady();
    }

    IEnumerator StarsAnimCor()
    {
        foreach (var item in starAnims)
        {
            item.Play();
            _totalStarsCount++;
            starPanel.Refresh();
            // Each step waits for its clip's full length, so the stars appear one after another.
            yield return new UnityEngine.WaitForSeconds(item.clip.length);
        }
    }

    protected override void OnAdd()
    {
        RegisterButton(btnMenu, OnMenuButtonClick);

        // For example, with 10 saved stars and three animations, the panel starts at 10, the saved
        // total becomes 13, and the coroutine shows 11, 12 and 13.
        _totalStarsCount = GameController.Instance.userInfo.starsCount;
        // The panel reads the local count through this getter, so it can lag behind the saved
        // total during the animation.
        starPanel.countGetter = new System.Func<int>(TotalStarsCountGetter);
        starPanel.Refresh();

        if (!GameController.Instance.userInfo.completeStarsAdded)
        {
            GameController.Instance.userInfo.starsCount += starAnims.Length;
            GameController.Instance.userInfo.completeStarsAdded = true;
        }

        base.OnAdd();
    }

    private int TotalStarsCountGetter()
    {
        return _totalStarsCount;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void OnMenuButtonClick()
    {
        // The star coroutine is stopped before the location is destroyed and the menu scene loads,
        // so no further refresh runs during the change.
        StopAllCoroutines();

        if (GameController.Instance.location != null)
        {
            GameController.Instance.location.Destroy();
        }

        GameController.Instance.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE,
            ScreenIds.Screens.SCREEN_LEVEL_SELECTION, false);
    }
}
