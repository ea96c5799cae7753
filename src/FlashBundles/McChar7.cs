using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar7".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar7 : MovieClip
{

    public McChar7Body mcColorClip;


    public McChar7()
        : base(PupilsBoardingBundle.McChar7)
    {
    }

    public McChar7(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // This figure reuses the McChar3 leg sprites, one behind and one in front of the body.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar3Leg),
            (mcColorClip = new McChar7Body() { name = "mcColorClip" }),
            new FlashSprite(PupilsBoardingBundle.mcChar3Leg),
            new McChar7Head(),
        };
    }


}


}
