using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar8Head".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar8Head : MovieClip
{

    public McChar8Head()
        : base(PupilsBoardingBundle.McChar8Head)
    {
    }

    public McChar8Head(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The head comes first, then the same closed-eye sprite twice, drawn over it.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar8Head),
            new FlashSprite(PupilsBoardingBundle.mcCloseEye8),
            new FlashSprite(PupilsBoardingBundle.mcCloseEye8),
        };
    }


}


}
