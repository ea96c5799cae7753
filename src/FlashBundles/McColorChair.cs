using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McColorChair".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McColorChair : MovieClip
{

    public McColorChair()
        : base(PupilsBoardingBundle.McColorChair)
    {
    }

    public McColorChair(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The four chair sprites make a colour set, and their order is the order the timeline
        // placements use.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcColorChair),
            new FlashSprite(PupilsBoardingBundle.mcColorChair2),
            new FlashSprite(PupilsBoardingBundle.mcColorChair3),
            new FlashSprite(PupilsBoardingBundle.mcColorChair4),
        };
    }


}


}
