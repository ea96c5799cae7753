/*
 * Shows a star count read through countGetter, which Awake points at the user's stars and which
 * may be replaced later, as the summary screen does. Refresh plays the star animation and sound
 * only when the count rose since the previous Refresh, then stores and displays the new count.
 */
using System;
using Engine.Abstract;
using UnityEngine;
using UnityEngine.UI;

// attach stars panel
// has animation
public class StarsPanelController : MonoBehaviour 
{
    public Text starCountText;

    Animation _anim;
    int _prevStarsCount;

    public Func<int> countGetter;


    void Awake()
    {
        _anim = gameObject.GetComponent<Animation> ();
        countGetter = MonoSingleton<GameController>.Instance.userInfo.StarsCountGetter;
        _prevStarsCount = countGetter();
        Refresh();
    }

    public void Refresh()
    {
        if(_prevStarsCount < countGetter())
        {
            PlayStarAnim ();
            MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.star_added);
        }
        _prevStarsCount = countGetter ();

        starCountText.text = countGetter().ToString();
    }

    public void PlayStarAnim()
    {
        _anim.Play ();
    }
}
