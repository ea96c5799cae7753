/*
 * Builds the seated counterpart of McChars: eight seated character clips, with no touch rectangle,
 * each stored in a public field as the child array is built. Each charN slot uses the same
 * character number as in McChars, so char1 is McChar8Sit here and McChar8 there.
 */
using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McCharsSit".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McCharsSit : MovieClip
{

    /// <summary>
    /// Like every charN field here, this stays null until ConstructInstances runs.
    /// </summary>
    public McChar8Sit char1;

    public McChar5Sit char2;

    public McChar2Sit char3;

    public McChar1Sit char4;

    public McChar4Sit char5;

    public McChar7Sit char6;

    public McChar3Sit char7;

    public McChar6Sit char8;


    public McCharsSit()
        : base(PupilsBoardingBundle.McCharsSit)
    {
    }

    public McCharsSit(DisplayContainer parent)
        : this()
    {
        // The parent is set after this() has constructed the clip from its resource.
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // The order matters: index 0 is char1, and moving an entry changes which object sits at
        // which index.
        return new DisplayObject[]
        {
            (char1 = new McChar8Sit() { name = "char1" }),
            (char2 = new McChar5Sit() { name = "char2" }),
            (char3 = new McChar2Sit() { name = "char3" }),
            (char4 = new McChar1Sit() { name = "char4" }),
            (char5 = new McChar4Sit() { name = "char5" }),
            (char6 = new McChar7Sit() { name = "char6" }),
            (char7 = new McChar3Sit() { name = "char7" }),
            (char8 = new McChar6Sit() { name = "char8" }),
        };
    }


}


}
