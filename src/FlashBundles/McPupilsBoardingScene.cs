/*
 * Builds a scene clip from a background sprite, a bus background clip, eight chair clips, a
 * tutorial text field, a second background sprite and an empty marker object. Each child is also
 * stored in a public field for callers, and that field is filled only when ConstructInstances
 * builds the array. The last two entries repeat the bg sprite and the 21 by 21 pCharsPosY marker
 * found in McCharList.
 */
using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "PupilsBoardingBundle", class "McPupilsBoardingScene".
/// The MovieClip's properties of the object are pre-filled and overwritten inside this class.
/// </summary>
namespace FlashBundles
{
public class McPupilsBoardingScene : MovieClip
{

    public FlashSprite bg;

    public McBussBg bg_12;

    /// <summary>
    /// Chair fields come in pairs, mcSit1_N and mcSit2_N, and they are built from N = 4 down to N =
    /// 1.
    /// </summary>
    public McChair mcSit1_4;

    public McChair mcSit2_4;

    public McChair mcSit1_3;

    public McChair mcSit2_3;

    public McChair mcSit1_2;

    public McChair mcSit2_2;

    public McChair mcSit1_1;

    public McChair mcSit2_1;

    /// <summary>
    /// The text uses the BlocHeavy font at size 80 and is centred in a 775 by 400 box. Its colour
    /// is set from RGB bytes 0x33, 0x3E and 0x43, with alpha 255 making it fully opaque.
    /// </summary>
    public TextField tutorText;

    public FlashSprite bgChars;

    /// <summary>
    /// An anchor of (10, 10) in a 21 by 21 box puts the pivot close to the centre point, which is
    /// at 10.5.
    /// </summary>
    public EmptyObject pCharsPosY;


    public McPupilsBoardingScene()
        : base(PupilsBoardingBundle.McPupilsBoardingScene)
    {
    }

    public McPupilsBoardingScene(DisplayContainer parent)
        : this()
    {
        this.parent = parent;
    }

    protected override DisplayObject[] ConstructInstances()
    {
        // Children are listed back to front in array order, so bg comes first and pCharsPosY last.
        return new DisplayObject[]
        {
            (bg = new FlashSprite(PupilsBoardingBundle.mcBg) { name = "bg" }),
            (bg_12 = new McBussBg() { name = "bg_12" }),
            (mcSit1_4 = new McChair() { name = "mcSit1_4" }),
            (mcSit2_4 = new McChair() { name = "mcSit2_4" }),
            (mcSit1_3 = new McChair() { name = "mcSit1_3" }),
            (mcSit2_3 = new McChair() { name = "mcSit2_3" }),
            (mcSit1_2 = new McChair() { name = "mcSit1_2" }),
            (mcSit2_2 = new McChair() { name = "mcSit2_2" }),
            (mcSit1_1 = new McChair() { name = "mcSit1_1" }),
            (mcSit2_1 = new McChair() { name = "mcSit2_1" }),
            (tutorText = new TextField("BlocHeavy", 80) { name = "tutorText", text = "Place pupils on chairs based on colours\n", textColor = new Color32(0x33, 0x3E, 0x43, 255), hAlignment = HAlign.Center, size = new Vector2(775, 400) }),
            (bgChars = new FlashSprite(PupilsBoardingBundle.mcCharBg) { name = "bgChars" }),
            (pCharsPosY = new EmptyObject() { name = "pCharsPosY", size = new Vector2(21, 21), anchor = new Vector2(10, 10) }),
        };
    }


}


}
