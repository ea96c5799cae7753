using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar6Body".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar6Body : MovieClip
{

    public McChar6Body()
        : base(PupilsBoardingBundle.McChar6Body)
    {
    }

    public McChar6Body(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // This body draws the McChar2 body sprites rather than its own, so changing those four
        // sprites changes the body colours of McChar2 and McChar6 alike.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar2Body1),
            new FlashSprite(PupilsBoardingBundle.mcChar2Body2),
            new FlashSprite(PupilsBoardingBundle.mcChar2Body3),
            new FlashSprite(PupilsBoardingBundle.mcChar2Body4),
        };
    }


}


}
