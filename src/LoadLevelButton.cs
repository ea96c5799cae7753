/*
 * Drives a level button's look from its LevelButtonState and swaps in the pressed image while a
 * pointer is held down. SetState sets the tint of both images and which of the number, lock and
 * glow are visible, and stores the state. The pointer handlers read that stored state, so only
 * unlocked and last-opened buttons show a pressed look.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class LoadLevelButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    private Button _button;
    /// <summary>
    /// UNLOCKED and LAST_OPENED share the same color values; only LOCKED differs.
    /// </summary>
    private Dictionary<LevelButtonState, Color> buttonColors = new Dictionary<LevelButtonState, Color>{
        {LevelButtonState.UNLOCKED, ColorUtil.FromRGB(255,150,50, 255)},
        {LevelButtonState.LOCKED, ColorUtil.FromRGB(162, 94, 25, 255)},
        {LevelButtonState.LAST_OPENED, ColorUtil.FromRGB(255, 150, 50, 255)}
    };
	
    public int levelID;
    public Image buttonImage;
    public  Image buttonPressedImage;
    public Image buttonGlow;
    public Image imageLock;

    public Text levelNum;

    
    private LevelButtonState _state;
    
    // Use this for initialization
	void Awake () {
	    _button = GetComponent<Button>();
        // Reapplies the currently stored state so the images match it from the first frame.
        SetState(state);
        levelNum.text = levelID.ToString();

    }

    public void SetState(LevelButtonState state)
    {
        switch (state)
        {
            case LevelButtonState.LOCKED:
                buttonImage.color = buttonColors[state];
                buttonPressedImage.color = buttonColors[state];
                // Locked buttons hide the number and show the lock in its place.
                levelNum.gameObject.SetActive(false);
                imageLock.gameObject.SetActive(true);
                buttonGlow.gameObject.SetActive(false);
                this._state = state;
                return;
            case LevelButtonState.UNLOCKED:
                buttonImage.color = buttonColors[state];
                buttonPressedImage.color = buttonColors[state];
                levelNum.gameObject.SetActive(true);
                imageLock.gameObject.SetActive(false);
                buttonGlow.gameObject.SetActive(false);
                this._state = state;
                return;
            case LevelButtonState.LAST_OPENED:
                buttonImage.color = buttonColors[state];
                buttonPressedImage.color = buttonColors[state];
                levelNum.gameObject.SetActive(true);
                imageLock.gameObject.SetActive(false);
                // The glow is what sets LAST_OPENED apart from UNLOCKED.
                buttonGlow.gameObject.SetActive(true);
                this._state = state;
                return;
        }
        _button.enabled = state == LevelButtonState.UNLOCKED || state == LevelButtonState.LAST_OPENED;
    }
    public void OnPointerDown(PointerEventData data)
    {
        // Locked buttons keep the normal image when pressed.
        if (state == LevelButtonState.UNLOCKED || state == LevelButtonState.LAST_OPENED)
        {
            buttonPressedImage.gameObject.SetActive(true);
            buttonImage.gameObject.SetActive(false);
        }
    }
 
    public void OnPointerUp(PointerEventData data)
    {
        // Restores the normal image, undoing the swap made in OnPointerDown.
        if (state == LevelButtonState.UNLOCKED || state == LevelButtonState.LAST_OPENED)
        {
            buttonPressedImage.gameObject.SetActive(false);
            buttonImage.gameObject.SetActive(true);
        }
    }
    #region Getters

    public Button button
    {
        get { return _button; }
    }
    /// <summary>
    /// Read-only; it changes only through SetState.
    /// </summary>
    public LevelButtonState state
    {
        get { return _state;}
    }
    #endregion
}
