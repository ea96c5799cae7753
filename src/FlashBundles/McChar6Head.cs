using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar6Head".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar6Head : MovieClip
{

    public McChar6Head()
        : base(PupilsBoardingBundle.McChar6Head)
    {
    }

    public McChar6Head(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The head sprite comes first so the two closed-eye sprites draw over it; the same eye
        // sprite is used twice.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar6Head),
            new FlashSprite(PupilsBoardingBundle.mcCloseEye6),
            new FlashSprite(PupilsBoardingBundle.mcCloseEye6),
        };
    }


}


}
