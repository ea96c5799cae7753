using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar7Sit".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar7Sit : MovieClip
{

    public McChar7Body mcColorClip;


    public McChar7Sit()
        : base(PupilsBoardingBundle.McChar7Sit)
    {
    }

    public McChar7Sit(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The layer order and the McChar3 leg sprites match the standing McChar7, so both poses
        // look alike.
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
