using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar5Body".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar5Body : MovieClip
{

    /// <summary>
    /// Builds the clip from the bundle's McChar5Body timeline resource.
    /// </summary>
    public McChar5Body()
        : base(PupilsBoardingBundle.McChar5Body)
    {
    }

    public McChar5Body(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The four body sprites form one set of colour variants, and their order here is the order
        // the timeline's placements expect, so adding, removing or reordering them shifts which
        // colour appears.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar5Body1),
            new FlashSprite(PupilsBoardingBundle.mcChar5Body2),
            new FlashSprite(PupilsBoardingBundle.mcChar5Body3),
            new FlashSprite(PupilsBoardingBundle.mcChar5Body4),
        };
    }


}


}
