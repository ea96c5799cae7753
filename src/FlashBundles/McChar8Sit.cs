using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar8Sit".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar8Sit : MovieClip
{

    public McChar2Body mcColorClip;


    public McChar8Sit()
        : base(PupilsBoardingBundle.McChar8Sit)
    {
    }

    public McChar8Sit(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // Like the standing McChar8, this figure uses McChar2 legs and body, so any change to that
        // set changes this figure too.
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
