using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar6Sit".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar6Sit : MovieClip
{

    public McChar6Body mcColorClip;


    public McChar6Sit()
        : base(PupilsBoardingBundle.McChar6Sit)
    {
    }

    public McChar6Sit(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    /// <summary>
    /// The layer order matches McChar6, so a seated and a standing figure share one body type and
    /// can be coloured the same way.
    /// </summary>
    protected override DisplayObject[] ConstructInstances()
    {
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar6Leg),
            new FlashSprite(PupilsBoardingBundle.mcChar6Leg),
            (mcColorClip = new McChar6Body() { name = "mcColorClip" }),
            new McChar6Head(),
        };
    }


}


}
