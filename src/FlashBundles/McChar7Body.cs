using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar7Body".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar7Body : MovieClip
{

    public McChar7Body()
        : base(PupilsBoardingBundle.McChar7Body)
    {
    }

    public McChar7Body(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // This body draws the McChar3 body sprites, so its colour variants follow that set.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar3Body1),
            new FlashSprite(PupilsBoardingBundle.mcChar3Body2),
            new FlashSprite(PupilsBoardingBundle.mcChar3Body3),
            new FlashSprite(PupilsBoardingBundle.mcChar3Body4),
        };
    }


}


}
