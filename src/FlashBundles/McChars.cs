/*
 * Builds a clip holding a touch rectangle and eight character clips, each also kept in a public
 * field so callers can reach a given character. ConstructInstances fills those fields while it
 * builds the child array, so every field stays null until that method has run. The charN numbering
 * does not follow the class numbers: for example, char1 is a McChar8 and char8 is a McChar6.
 */
using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McChars".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McChars : MovieClip
{

    public TouchRect touchRect;

    /// <summary>
    /// The field number is the slot in this clip, not the character class, so char1 holds McChar8,
    /// char2 holds McChar5 and char4 holds McChar1.
    /// </summary>
    public McChar8 char1;

    public McChar5 char2;

    public McChar2 char3;

    public McChar1 char4;

    public McChar4 char5;

    public McChar7 char6;

    public McChar3 char7;

    public McChar6 char8;


    public McChars()
        : base(PupilsBoardingBundle.McChars)
    {
    }

    public McChars(DisplayContainer parent)
        : this()
    {
        // The parent is assigned only after this() has finished the base construction from the
        // resource.
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // Entries are handed to the base class in this order, so moving one changes which object
        // sits at each index.
        return new DisplayObject[]
        {
            (touchRect = new TouchRect() { name = "touchRect", size = new Vector2(10, 10), anchor = new Vector2(0, 0) }),
            (char1 = new McChar8() { name = "char1" }),
            (char2 = new McChar5() { name = "char2" }),
            (char3 = new McChar2() { name = "char3" }),
            (char4 = new McChar1() { name = "char4" }),
            (char5 = new McChar4() { name = "char5" }),
            (char6 = new McChar7() { name = "char6" }),
            (char7 = new McChar3() { name = "char7" }),
            (char8 = new McChar6() { name = "char8" }),
        };
    }


}


}
