using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar6".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar6 : MovieClip
{

    /// <summary>
    /// This field stays null until ConstructInstances has run.
    /// </summary>
    public McChar6Body mcColorClip;


    public McChar6()
        : base(PupilsBoardingBundle.McChar6)
    {
    }

    public McChar6(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // Both legs come before the body and the head is last, so the body covers the legs and the
        // head covers the body.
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
