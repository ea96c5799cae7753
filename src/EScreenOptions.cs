/*
 * Options screen whose music and sound toggles write straight into the user's hasMusic and
 * hasSounds; back returns to whichever screen was shown before.
 */
using Engine.Abstract;
using UnityEngine;
using UnityEngine.UI;

public class EScreenOptions : BaseScreen
{
    public Button btnBack;

    public Toggle toggleMusic;
    public Toggle toggleSfx;

    protected override void OnAdd()
    {
        // The toggles are synced from userInfo before Music and Sfx are attached to them.
        UpdateUserMusicSfx();

        RegisterButton(btnBack, OnExit);
        RegisterToggle(toggleMusic, Music);
        RegisterToggle(toggleSfx, Sfx);

        base.OnAdd();
    }

    protected override void OnExit()
    {
        MonoSingleton<GameController>.Instance.screenManager.ShowScreen(_previousScreenId);
    }

    void UpdateUserMusicSfx()
    {
        toggleMusic.isOn = MonoSingleton<GameController>.Instance.userInfo.hasMusic;
        toggleSfx.isOn = MonoSingleton<GameController>.Instance.userInfo.hasSounds;
    }

    void Music(bool isActive)
    {
        Debug.Log("Music: " + isActive);

        MonoSingleton<GameController>.Instance.userInfo.hasMusic = isActive;
    }

    void Sfx(bool isActive)
    {
        Debug.Log("Sfx: " + isActive);

        MonoSingleton<GameController>.Instance.userInfo.hasSounds = isActive;
    }
}
