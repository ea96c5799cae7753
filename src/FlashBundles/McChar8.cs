using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar8".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar8 : MovieClip
{

    public McChar2Body mcColorClip;


    public McChar8()
        : base(PupilsBoardingBundle.McChar8)
    {
    }

    public McChar8(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The body field is typed McChar2Body, so this figure's colours follow the McChar2 set and
        // not a set of its own.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar2Leg),
            new FlashSprite(PupilsBoardingBundle.mcChar2Leg),
            (mcColorClip = new McChar2Body() { name = "mcColorClip" }),
            new McChar8Head(),
        };
    }


}


}
