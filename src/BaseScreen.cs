using System;
using System.Collections.Generic;
using UnityEngine;
using Flunity.Utils;
using UnityEngine.UI;


/**
 * Basic screen class.
 * All other screens extends this class.
 */
public class BaseScreen : MonoBehaviour {

	/* ----------------------------------------- */
	// FIELDS

	/* Event that dispatches after screen has been added to scene. */
	public event Action onAdd;
	/* Event that dispatches after screen was closed. */
	public event Action<BaseScreen> onClose;

	/* If true, screen will play open animation after being added to scene. */
	public bool hasAnimationIn;
	/* If true, screen will play close animation after being closed. Otherwise it will be closed immediately. */
	public bool hasAnimationOut;
	/* AnimationCallback reference */
	public AnimationCallback screenAnimation;

	/* Screen id. */
	private ScreenIds.Screens _screenId;
	/* True, if this screen currently active. */
	private bool _active;
	/* Custom data passed by screen handler. */
	protected object screenData;
	private SceneData _sceneData;
	private ScreenData _nextScreenData;
    private List<Button> _screenButtons = new List<Button>();
	private List<Toggle> _screenToggles = new List<Toggle>();
	protected ScreenIds.Screens _previousScreenId;
	public int popupsCount;

    /* ----------------------------------------- */
    // INITIALIZATION

    // Use this for initialization
    void Start() {
        // Runs in Start, so a screen added before its first frame still has a null reference here,
        // and OnAdd or CloseScreen would throw when an animation flag is set.
        screenAnimation = GetComponentInChildren<AnimationCallback>();
    }
	

    /**
	 * Data is transferred to screen by ScreensManager before it starts adding process.
	 */
    public void InitScreen(ScreenData data)
    {
		_screenId = data.screenId;
		_previousScreenId = data.prevScreenId;
        screenData = data.screenData;
    }



	/**
	 * This is called by ScreenHandler.
	 */
	public void ProcessAdd() {
	    OnAdd();
	}
	void Hack()
	{
		gameObject.SetActive(true);
	}


    /**
	 * This is called when screen has been added to screen layer.
	 */
    protected virtual void OnAdd()
    {
		
        gameObject.SetActive(true);
		
		// With an in-animation, buttons stay non-interactable until PlayFadeIn calls OnReady back;
		// without one the screen is ready at once.
		if (hasAnimationIn) {
			if (screenAnimation == null)
				throw new UnityException ("Screen is expecting an animation but there is no AnimationCallback. Please drag it to the inspector");
			DisableScreenButtons ();
			screenAnimation.PlayFadeIn (OnReady);
        } else {
            OnReady();
        }
        // The analytics event and onAdd fire as soon as adding begins, before any fade-in has
        // finished.
        UnityEngine.Analytics.Analytics.CustomEvent("SCREEN_SHOWED", new Dictionary<string, object> {
            { "name", screenId.ToString() }
        });
        EventUtil.Dispatch(onAdd);
    }

    /**
	 * Called when screen has been added with animation or called from OnAdd when no animation.
	 */
    protected virtual void OnReady()
    {
        _active = true;
        EnableScreenButtons();
    }

	// Any screen can have popup embedded to it's prefab. And it could be possible that popup could be shown on top of the screen
	// in such cases screen should block all interactions with buttons

	public virtual void OnPopupShowed(){
		// The count is raised even while inactive, so every OnPopupShowed must be paired with one
		// OnPopupClosed or the screen stays locked.
		popupsCount++;
		if (active)
		{
			OnDisable ();
		}
	}

	public virtual void OnPopupClosed(){
		
		popupsCount--;
		// Uses <= 0 so an extra close still re-enables input; the count can then go negative and
		// need more shows before it locks again.
		if(popupsCount <= 0){
			// These calls go through the overridable OnEnable and OnDisable, so subclasses see
			// popup changes as enable and disable.
			OnEnable ();	
		}
	}

	public virtual void UpdateStatus(float progress) {
	}

	protected virtual void OnExit() {
		
	}

	protected virtual void Update()
	{
		// Escape is ignored until OnReady or OnEnable sets the flag, so it has no effect during a
		// fade-in or under a popup.
		if (!_active)
		{
			return;
		}

		// exit button click
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnExit ();
		}
	}


	protected virtual void OnEnable() {
		_active = true;
		EnableScreenButtons();
	}


	protected virtual void OnDisable() {
		_active = false;
		DisableScreenButtons();
	}


	/**
	 * Hooks the button's click, with the click sound, and hands it to Enable/DisableScreenButtons.
	 */
	protected void RegisterButton(Button button, Action action)
	{
		button.onClick.AddListener(() =>
		{
			GameController.Instance.PlayClickSound();
			action();
		});
		_screenButtons.Add(button);
	}


	/**
	 * Hooks the toggle's change, with the click sound, and hands it to Enable/DisableScreenButtons.
	 */
	protected void RegisterToggle(Toggle toggle, Action<bool> action)
	{
		toggle.onValueChanged.AddListener(isOn =>
		{
			GameController.Instance.PlayClickSound();
			action(isOn);
		});
		_screenToggles.Add(toggle);
	}


	protected void EnableScreenButtons()
	{
		int len = _screenButtons.Count;
		for (int i = 0; i < len; i++)
		{
			_screenButtons[i].interactable = true;
		}
		len = _screenToggles.Count;
		for (int i = 0; i < len; i++)
		{
			_screenToggles[i].interactable = true;
		}
	}


	protected void DisableScreenButtons()
	{
		int len = _screenButtons.Count;
		for (int i = 0; i < len; i++)
		{
			_screenButtons[i].interactable = false;
		}
		len = _screenToggles.Count;
		for (int i = 0; i < len; i++)
		{
			_screenToggles[i].interactable = false;
		}
	}



	/* ----------------------------------------- */
	// CLOSING

	/**
	 * Close this screen with possible animation.
	 */
	public void CloseScreen()
	{
		if (hasAnimationOut) {
			if (screenAnimation == null)
				throw new UnityException ("Screen is expecting an animation but there is no AnimationCallback. Please drag it to the inspector");
			// Listeners and destruction wait for the fade-out callback; if it never fires the
			// screen is never destroyed.
			screenAnimation.PlayFadeOut (OnClose);
		} else {
			OnClose();
		}
    }


	/**
	 * Called, when screen is closed.
	 * Dispatches <strong>onClose</strong> event.
	 */
	protected virtual void OnClose(){
		// onClose is dispatched before Destroy, so handlers still get a live screen.
		EventUtil.Dispatch(onClose, this);
		DestroyScreen ();
	}
    public void DestroyScreen()
    {
        Destroy(gameObject);
    }


	/* ----------------------------------------- */
	// FIELD SETTERS

	/**
	 * True, if screen is active. Should be true, when screen is fully added and enabled.
	 */
	public bool active
	{
		get { return _active; }
	}

	/**
	 * Screen id.
	 */
	public ScreenIds.Screens screenId
	{
		get { return _screenId; }
	}
}
