using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar7Head".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar7Head : MovieClip
{

    public McChar7Head()
        : base(PupilsBoardingBundle.McChar7Head)
    {
    }

    public McChar7Head(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // Unlike the other heads shown, this one has only a single closed-eye sprite over the
        // head.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar7Head),
            new FlashSprite(PupilsBoardingBundle.mcCloseEye7),
        };
    }


}


}
