using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChar5Sit".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChar5Sit : MovieClip
{

    public McChar5Body mcColorClip;


    public McChar5Sit()
        : base(PupilsBoardingBundle.McChar5Sit)
    {
    }

    public McChar5Sit(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // Children are listed back to front: the body sits between the two legs so one leg draws
        // behind it and one in front, and the head draws last.
        return new DisplayObject[]
        {
            new FlashSprite(PupilsBoardingBundle.mcChar5Leg),
            (mcColorClip = new McChar5Body() { name = "mcColorClip" }),
            new FlashSprite(PupilsBoardingBundle.mcChar5Leg),
            new FlashSprite(PupilsBoardingBundle.mcChar5Head),
        };
    }


}


}
