using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McCharList".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McCharList : MovieClip
{

    public FlashSprite bg;

    public EmptyObject pCharsPosY;


    public McCharList()
        : base(PupilsBoardingBundle.McCharList)
    {
    }

    public McCharList(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        return new DisplayObject[]
        {
            (bg = new FlashSprite(PupilsBoardingBundle.mcCharBg) { name = "bg" }),
            (pCharsPosY = new EmptyObject() { name = "pCharsPosY", size = new Vector2(21, 21), anchor = new Vector2(10, 10) }),
        };
    }


}


}
