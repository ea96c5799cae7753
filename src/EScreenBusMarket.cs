/*
 * Bus market screen where the player browses bus skins, buys them with stars, picks the one to
 * drive and can open the full-version purchase. _currentSkin is the skin on display; the switch
 * buttons cycle it through every BusSkinType value with wrap-around. RefreshCurrentSkin then shows
 * that skin's model and sets which buttons and panels are visible. Update lets the player spin the
 * bus by dragging it, and the bus keeps turning with a fading flick speed afterwards.
 */
using System.Linq;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.UI;

public class EScreenBusMarket : BaseScreen
{
    public Button btnBack;
    public Button btnSwitchLeft;
    public Button btnSwitchRight;
    public Button btnBuyBus;
    public Button btnSelectBus;
    public Button btnPurchase;
    public GameObject selectedBusArrow;
    public GameObject fullVersionPanel;
    public GameObject comingSoonPanel;
    public StarsPanelController starPanel;
    public Camera busCamera;
    public GameObject bus;
    public ParticleSystem starsParticles;
    private SelectedBusRadioControlController _selectedBusRadioControlController;
    /// <summary>
    /// The skin on display, which can differ from the one the player has selected or owns.
    /// </summary>
    private BusSkinType _currentSkin;
    private Text _busCostText;
    private Animation _purchaseBtnAnimation;
    /// <summary>
    /// True from a press that hits the bus until the mouse button is released.
    /// </summary>
    private bool _busIsRotating;
    private Vector3 _prevMousePos;
    /// <summary>
    /// Horizontal drag speed in pixels per frame, kept between -25 and 25 and faded out once the
    /// drag ends.
    /// </summary>
    private float _mouseSpeed;
    /// <summary>
    /// Idle spin per frame; its sign is flipped to match the last flick direction.
    /// </summary>
    public float rotationSpeed = 0.1f;

    protected override void OnAdd()
    {
        _busCostText = btnBuyBus.GetComponentInChildren<Text>();
        _purchaseBtnAnimation = btnPurchase.GetComponent<Animation>();
        // With WrapMode.Once the purchase hint plays a single time for each try on an unavailable
        // skin.
        _purchaseBtnAnimation.wrapMode = WrapMode.Once;
        _selectedBusRadioControlController = GetComponentInChildren<SelectedBusRadioControlController>();

        _currentSkin = GameController.Instance.userInfo.currentBusSkin;

        RegisterButton(btnBack, OnExit);
        RegisterButton(btnSwitchLeft, SwitchSkinLeft);
        RegisterButton(btnSwitchRight, SwitchSkinRight);
        RegisterButton(btnBuyBus, BuySelectedBus);
        RegisterButton(btnSelectBus, SelectBus);
        RegisterButton(btnPurchase, OnPurchaseFullVersionClick);

        // The radio control gets one entry per BusSkinType value, matching the index later passed
        // to UpdateView.
        _selectedBusRadioControlController.Init(EnumHelper.GetValues<BusSkinType>().Count());

        starPanel.Refresh();
        UpdatePurchaseButton();

        GameController.Instance.userInfo.onStarsCountChange += starPanel.Refresh;
        GameController.Instance.userInfo.onFullVersionValueUpdate += UpdatePurchaseButton;
        GameController.Instance.audioMixerController.TransitionToSnapshot(AudioMixerSnapshotType.MAIN_MENU, 0);

        // On a first visit with enough stars, this opens the buy-bus tutorial and displays a skin
        // that can be bought; .Value requires GetSkinThatCanBeBought to return a skin here.
        if (!GameController.Instance.userInfo.buyBusTutorialShowed &&
            GameController.Instance.userInfo.StarsEnoughtToBuyBus())
        {
            GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.BUY_BUS_POPUP);
            _currentSkin = GameController.Instance.userInfo.GetSkinThatCanBeBought().Value;
        }

        RefreshCurrentSkin();

        base.OnAdd();
    }

    /// <summary>
    /// Hides the purchase button once the full version is owned, and redraws the current skin's
    /// controls.
    /// </summary>
    void UpdatePurchaseButton()
    {
        btnPurchase.gameObject.SetActive(!GameController.Instance.userInfo.isFullVersion);
        RefreshCurrentSkin();
    }

    private void OnPurchaseFullVersionClick()
    {
        GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.BUY_FULL_VERSION_POPUP);
    }

    private void BuySelectedBus()
    {
        // There are three outcomes: an affordable available skin is bought, with sound and
        // particles; an unaffordable one opens the not-enough-stars popup and the star panel
        // animation; an unavailable one plays the purchase button hint.
        if (GameController.Instance.userInfo.IsSkinAvaleable(_currentSkin))
        {
            if (GameController.Instance.userInfo.CanBuySkin(_currentSkin))
            {
                GameController.Instance.userInfo.BuyBusSkin(_currentSkin);
                GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.bus_bought);
                starsParticles.Play();
                RefreshCurrentSkin();
            }
            else
            {
                GameController.Instance.screenManager.ShowPopup(
                    ScreenIds.Screens.NOT_ENOUGHT_STARS_POPUP, new InfoPopupData(
                    LanguageManager.Instance.GetTextValue("NotEnoughStars"), 
                    ()=> { }));
                starPanel.PlayStarAnim();
            }
        }
        else
        {
            _purchaseBtnAnimation.Play();
        }
    }

    private void SelectBus()
    {
        // Puts the displayed skin into use; the refresh then swaps the select button for the
        // selected arrow.
        GameController.Instance.userInfo.SetCurrentSkin(_currentSkin);
        RefreshCurrentSkin();
    }

    protected override void Update()
    {
        base.Update();
        // A drag starts only when a left press, cast from busCamera, hits an object tagged as the
        // car within 100 units.
        if (!_busIsRotating && Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = busCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100) &&
                hit.transform.tag == LayersAndTags.TAGS.CAR.GetStringValue())
            {
                _busIsRotating = true;
                _prevMousePos = Input.mousePosition;
            }
        }

        // Releasing the button ends the drag, and the idle branch takes over in the same frame.
        if (_busIsRotating && !Input.GetMouseButton(0))
        {
            _busIsRotating = false;
        }

        if (_busIsRotating)
        {
            // The turn is scaled to a 1024-pixel-wide screen. For example, a 10-pixel move left on
            // a 2048-wide screen turns the bus 5 degrees.
            var delta = (_prevMousePos - Input.mousePosition).x * (1024f / Screen.width);
            bus.transform.Rotate(new Vector3(0, delta, 0));
            var mouseSpeed = _prevMousePos.x - Input.mousePosition.x;
            // The speed moves halfway toward this frame's movement and is then clamped; for
            // example, a previous 10 and a new 30 give 20.
            _mouseSpeed = Mathf.Clamp(Mathf.Lerp(_mouseSpeed, mouseSpeed, 0.5f), -25f, 25f);
            _prevMousePos = Input.mousePosition;
        }
        else
        {
            // The idle spin follows the flick's sign. Because Mathf.Sign of 0 is 1, a zero flick
            // speed sends the spin back to positive.
            if (Mathf.Sign(rotationSpeed) != Mathf.Sign(_mouseSpeed))
            {
                rotationSpeed *= -1f;
            }

            bus.transform.Rotate(new Vector3(0, rotationSpeed + _mouseSpeed, 0));

            // Each idle frame keeps 95 percent of the flick speed, so 20 becomes 19 and then
            // 18.05. A positive speed at or below Mathf.Epsilon is set to 0.
            if ((_mouseSpeed > 0 && _mouseSpeed > Mathf.Epsilon) ||
                _mouseSpeed < 0 && _mouseSpeed < Mathf.Epsilon)
            {
                _mouseSpeed = _mouseSpeed * 0.95f;
            }
            else
            {
                _mouseSpeed = 0;
            }
        }
    }

    protected override void OnClose()
    {
        // Removes the userInfo handlers added in OnAdd, so a closed screen no longer refreshes.
        GameController.Instance.userInfo.onStarsCountChange -= starPanel.Refresh;
        GameController.Instance.userInfo.onFullVersionValueUpdate -= UpdatePurchaseButton;
        base.OnClose();
    }

    protected override void OnExit()
    {
        // Back returns to the screen that opened this one, unless there was none or it was the
        // in-game screen; then the main menu opens.
        if (_previousScreenId != ScreenIds.Screens.NULL &&
            _previousScreenId != ScreenIds.Screens.SCREEN_INGAME)
        {
            GameController.Instance.screenManager.ShowScreen(_previousScreenId);
        }
        else
        {
            GameController.Instance.screenManager.ShowScreen(ScreenIds.Screens.SCREEN_MAIN_MENU);
        }
    }

    private void SwitchSkinLeft()
    {
        // Steps to the previous enum value, wrapping from the first to the last.
        var values = EnumHelper.GetValues<BusSkinType>().ToList();
        var index = values.IndexOf(_currentSkin);
        var newIndex = index - 1;
        if (newIndex < 0)
        {
            newIndex = values.Count - 1;
        }
        _currentSkin = values[newIndex];
        RefreshCurrentSkin();
    }

    private void SwitchSkinRight()
    {
        // Steps to the next enum value, wrapping from the last back to the first.
        var values = EnumHelper.GetValues<BusSkinType>().ToList();
        var index = values.IndexOf(_currentSkin);
        var newIndex = index + 1;
        if (newIndex >= values.Count)
        {
            newIndex = 0;
        }
        _currentSkin = values[newIndex];
        RefreshCurrentSkin();
    }

    /// <summary>
    /// Activates only the displayed skin's model and moves the radio indicator to its index.
    /// </summary>
    private void RefreshCurrentSkin()
    {
        var busSkinTypeArray = EnumHelper.GetValues<BusSkinType>().ToArray();
        for (var i = 0; i < busSkinTypeArray.Length; i++)
        {
            var skinGo = GetSkinGo(busSkinTypeArray[i]);
            var activeState = busSkinTypeArray[i] == _currentSkin;
            skinGo.SetActive(activeState);
            if (activeState)
            {
                _selectedBusRadioControlController.UpdateView(i);
            }
        }

        // For the coming-soon skin, only the coming-soon panel is shown.
        if (_currentSkin != GameController.Instance.userInfo.avaliableSoonBus)
        {
            // Buy shows when the skin is not owned, select when it is owned but not in use, the
            // arrow when it is in use, and the full-version panel when the skin is unavailable.
            btnBuyBus.gameObject.SetActive(!GameController.Instance.userInfo.IsSkinBought(_currentSkin));
            btnSelectBus.gameObject.SetActive(GameController.Instance.userInfo.IsSkinBought(_currentSkin) &&
                                              GameController.Instance.userInfo.currentBusSkin != _currentSkin);
            selectedBusArrow.SetActive(GameController.Instance.userInfo.currentBusSkin == _currentSkin);

            fullVersionPanel.SetActive(!GameController.Instance.userInfo.IsSkinAvaleable(_currentSkin));
            comingSoonPanel.SetActive(false);
        }
        else
        {
            comingSoonPanel.SetActive(true);
            btnBuyBus.gameObject.SetActive(false);
            btnSelectBus.gameObject.SetActive(false);
            selectedBusArrow.SetActive(false);
            fullVersionPanel.SetActive(false);
        }
        // The price label is set for every skin, the coming-soon one included.
        _busCostText.text = GameController.Instance.userInfo.SkinPrice(_currentSkin).ToString();
    }

    private GameObject GetSkinGo(BusSkinType skinType)
    {
        // Each skin model is a child of bus named bus_skin_ followed by its entry in
        // busSkinsNamesId.
        return bus.transform.FindChild(string.Format("bus_skin_{0}",
            GameController.Instance.userInfo.busSkinsNamesId[skinType])).gameObject;
    }
}
