/*
 * Singleton that sets up the app's core services in a fixed order during Init. It configures the
 * frame rate, creates the screen and scene managers, and loads user data. It then builds the audio
 * stack from a prefab and starts music if the player has it enabled. Finally it initialises the
 * figure data and purchase handler and applies first-launch defaults. Each frame it asks the scene
 * manager to refresh its status.
 */
using System;
using Engine;
using Engine.Location;
using Engine.Minigames;
using UnityEngine;
using UnityEngine.Audio;

[ExecuteInEditMode]
public class GameController : Engine.Abstract.MonoSingleton<GameController>
{
	public ScreenManager screenManager;
	public SceneManager sceneManager;
	public UserInfo userInfo;
	public GlobalSFXController sfxController;
	public AppSFXConfig sfxConfig;
    public AudioMixerController audioMixerController;
    public GameLocation location;



	public override void Init()
	{
        // Unity ignores targetFrameRate while vSync is on, so vSync is turned off first to make
        // the 60 fps cap take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        screenManager = new ScreenManager();
        sceneManager = new SceneManager();
	    userInfo = new UserInfo();
	    // User data must be loaded before hasMusic and FirstLounch are read below.
	    userInfo.Load();

	    sfxConfig = GetSFXConfig();
	    sfxController = gameObject.AddComponent<GlobalSFXController>();

        audioMixerController = gameObject.AddComponent<AudioMixerController>();
        // The mixer has to be assigned before any channel is looked up from it.
        audioMixerController.mixer = sfxConfig.mixer;
        sfxController.musicChanel = audioMixerController.GetChanel(AudioMixerGroupType.MUSIC);
        sfxController.defaultChanel = audioMixerController.GetChanel(AudioMixerGroupType.UI_SOUNDS);
        // The music plays from the start while the player has it on.
        if (userInfo.hasMusic)
        {
            sfxController.PlayMusic(sfxConfig.main_music);
        }

	    LumberjackFigure.Init();
        LumberjackFiguresForm.Init();

        Engine.Abstract.MonoSingleton<PurchaseHandler>.CreateInstance();

	    // On first launch, the language is taken from the system and the immediate main-menu ad is
	    // disabled. The flag is then cleared so this runs only once.
	    if (userInfo.FirstLounch)
	    {
	        userInfo.TrySetLanguageFromSystem();
	        userInfo.immediateAdInMainMenuEnabled = false;
	        userInfo.FirstLounch = false;

	    }
	}

	public void PlayClickSound()
	{
		sfxController.PlaySound(sfxConfig.click);
	}


	void Update()
	{
		// The null check matters because the class also runs in edit mode, where Update can be
		// called before Init has created the manager.
		if (sceneManager != null)
		{
			sceneManager.RefreshStatus();
		}
	}

	AppSFXConfig GetSFXConfig()
	{
		// The config prefab is loaded from Resources and instantiated under this object. A missing
		// prefab or a missing AppSFXConfig component throws instead of returning null.
		UnityEngine.Object sfxConfigPrefab = Resources.Load("pref_AppSounds");
		if (sfxConfigPrefab == null)
		{
			throw new UnityException("Something wrong happened with SFX config prefab.");
		}

		GameObject configObj = (GameObject)Instantiate(sfxConfigPrefab, transform, false);
		AppSFXConfig res = configObj.GetComponent<AppSFXConfig>();

		if (res == null)
		{
			throw new UnityException("The GameObject representing a sfx config don't contains AppSFXConfig script.");
		}

		return res;
	}
}
