/*
 * Lists the assets of one content bundle as static read-only handles, one field for each movie
 * clip and one for each sprite. Each handle is built from a path made of the bundle name, a kind
 * folder (anim for MovieClipResource, sprite for SpriteResource) and the asset's name. A private
 * constructor means the instance field at the end is the only object of this type. Callers read
 * the handles and pass them to constructors such as MovieClip or FlashSprite, the same way the
 * clip classes use PupilsBoardingBundle.
 */
using UnityEngine;
using Flunity;

/// <summary>
/// Flash bundle "WorkersBoardingBundle".
/// </summary>
namespace FlashBundles
{
    /// <summary>
    /// There are 14 MovieClipResource fields and 26 SpriteResource fields. Two names differ only in
    /// case, McWorker2 and mcWorker2, and that is legal in C#. Their paths also differ, one under
    /// anim and one under sprite, so the two handles point to different assets. mcCharBg appears in
    /// PupilsBoardingBundle as well, but here its path starts with WorkersBoardingBundle, so it is
    /// a separate asset. The path string is what names each asset. If a field is renamed, its path
    /// stays the same, so a misspelt path is not corrected by fixing the field name.
    /// </summary>
    public class WorkersBoardingBundle : ContentBundle
    {
        /// <summary>
        /// Being private, this constructor stops other code from creating more bundle objects. The
        /// only object is the one built at class initialisation for the static instance field.
        /// </summary>
        private WorkersBoardingBundle()
        {
        }

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McBg"
        /// </summary>
        public static readonly MovieClipResource McBg = new MovieClipResource("WorkersBoardingBundle/anim/McBg");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McCashMachine"
        /// </summary>
        public static readonly MovieClipResource McCashMachine = new MovieClipResource("WorkersBoardingBundle/anim/McCashMachine");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McCashMachineBg"
        /// </summary>
        public static readonly MovieClipResource McCashMachineBg = new MovieClipResource("WorkersBoardingBundle/anim/McCashMachineBg");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McCashMachineSreen"
        /// </summary>
        public static readonly MovieClipResource McCashMachineSreen = new MovieClipResource("WorkersBoardingBundle/anim/McCashMachineSreen");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McCoins"
        /// </summary>
        public static readonly MovieClipResource McCoins = new MovieClipResource("WorkersBoardingBundle/anim/McCoins");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McTickeApear"
        /// </summary>
        public static readonly MovieClipResource McTickeApear = new MovieClipResource("WorkersBoardingBundle/anim/McTickeApear");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McTicketIcon"
        /// </summary>
        public static readonly MovieClipResource McTicketIcon = new MovieClipResource("WorkersBoardingBundle/anim/McTicketIcon");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McTicketScreen"
        /// </summary>
        public static readonly MovieClipResource McTicketScreen = new MovieClipResource("WorkersBoardingBundle/anim/McTicketScreen");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McTicketScreenContent"
        /// </summary>
        public static readonly MovieClipResource McTicketScreenContent = new MovieClipResource("WorkersBoardingBundle/anim/McTicketScreenContent");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McWorker1"
        /// </summary>
        public static readonly MovieClipResource McWorker1 = new MovieClipResource("WorkersBoardingBundle/anim/McWorker1");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McWorker2"
        /// </summary>
        public static readonly MovieClipResource McWorker2 = new MovieClipResource("WorkersBoardingBundle/anim/McWorker2");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McWorkerPocket"
        /// </summary>
        public static readonly MovieClipResource McWorkerPocket = new MovieClipResource("WorkersBoardingBundle/anim/McWorkerPocket");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McWorkers"
        /// </summary>
        public static readonly MovieClipResource McWorkers = new MovieClipResource("WorkersBoardingBundle/anim/McWorkers");

        /// <summary>
        /// MovieClip "WorkersBoardingBundle.McWorkersBoardingScene"
        /// </summary>
        public static readonly MovieClipResource McWorkersBoardingScene = new MovieClipResource("WorkersBoardingBundle/anim/McWorkersBoardingScene");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcBgEl1"
        /// </summary>
        public static readonly SpriteResource mcBgEl1 = new SpriteResource("WorkersBoardingBundle/sprite/mcBgEl1");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcBgElement"
        /// </summary>
        public static readonly SpriteResource mcBgElement = new SpriteResource("WorkersBoardingBundle/sprite/mcBgElement");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcBgMoneyBoard"
        /// </summary>
        public static readonly SpriteResource mcBgMoneyBoard = new SpriteResource("WorkersBoardingBundle/sprite/mcBgMoneyBoard");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcBgScoreBoard"
        /// </summary>
        public static readonly SpriteResource mcBgScoreBoard = new SpriteResource("WorkersBoardingBundle/sprite/mcBgScoreBoard");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcBoxWorker"
        /// </summary>
        public static readonly SpriteResource mcBoxWorker = new SpriteResource("WorkersBoardingBundle/sprite/mcBoxWorker");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCashMachineBgEl1"
        /// </summary>
        public static readonly SpriteResource mcCashMachineBgEl1 = new SpriteResource("WorkersBoardingBundle/sprite/mcCashMachineBgEl1");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCashMachineEl1"
        /// </summary>
        public static readonly SpriteResource mcCashMachineEl1 = new SpriteResource("WorkersBoardingBundle/sprite/mcCashMachineEl1");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCashMachineEl2"
        /// </summary>
        public static readonly SpriteResource mcCashMachineEl2 = new SpriteResource("WorkersBoardingBundle/sprite/mcCashMachineEl2");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCashMachineEl3"
        /// </summary>
        public static readonly SpriteResource mcCashMachineEl3 = new SpriteResource("WorkersBoardingBundle/sprite/mcCashMachineEl3");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCashMachineSreenEl1"
        /// </summary>
        public static readonly SpriteResource mcCashMachineSreenEl1 = new SpriteResource("WorkersBoardingBundle/sprite/mcCashMachineSreenEl1");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCashMachineSreenEl2"
        /// </summary>
        public static readonly SpriteResource mcCashMachineSreenEl2 = new SpriteResource("WorkersBoardingBundle/sprite/mcCashMachineSreenEl2");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCharBg"
        /// </summary>
        public static readonly SpriteResource mcCharBg = new SpriteResource("WorkersBoardingBundle/sprite/mcCharBg");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCoin1L"
        /// </summary>
        public static readonly SpriteResource mcCoin1L = new SpriteResource("WorkersBoardingBundle/sprite/mcCoin1L");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCoin2L"
        /// </summary>
        public static readonly SpriteResource mcCoin2L = new SpriteResource("WorkersBoardingBundle/sprite/mcCoin2L");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCoin3L"
        /// </summary>
        public static readonly SpriteResource mcCoin3L = new SpriteResource("WorkersBoardingBundle/sprite/mcCoin3L");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcCoin5L"
        /// </summary>
        public static readonly SpriteResource mcCoin5L = new SpriteResource("WorkersBoardingBundle/sprite/mcCoin5L");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcElBoard"
        /// </summary>
        public static readonly SpriteResource mcElBoard = new SpriteResource("WorkersBoardingBundle/sprite/mcElBoard");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcElCoin"
        /// </summary>
        public static readonly SpriteResource mcElCoin = new SpriteResource("WorkersBoardingBundle/sprite/mcElCoin");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcIconTicket"
        /// </summary>
        public static readonly SpriteResource mcIconTicket = new SpriteResource("WorkersBoardingBundle/sprite/mcIconTicket");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcSreenStateMask"
        /// </summary>
        public static readonly SpriteResource mcSreenStateMask = new SpriteResource("WorkersBoardingBundle/sprite/mcSreenStateMask");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcTicket"
        /// </summary>
        public static readonly SpriteResource mcTicket = new SpriteResource("WorkersBoardingBundle/sprite/mcTicket");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcTutorialFinger"
        /// </summary>
        public static readonly SpriteResource mcTutorialFinger = new SpriteResource("WorkersBoardingBundle/sprite/mcTutorialFinger");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcWindowBus"
        /// </summary>
        public static readonly SpriteResource mcWindowBus = new SpriteResource("WorkersBoardingBundle/sprite/mcWindowBus");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcWorker2"
        /// </summary>
        public static readonly SpriteResource mcWorker2 = new SpriteResource("WorkersBoardingBundle/sprite/mcWorker2");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcWorkerBody"
        /// </summary>
        public static readonly SpriteResource mcWorkerBody = new SpriteResource("WorkersBoardingBundle/sprite/mcWorkerBody");

        /// <summary>
        /// Sprite "WorkersBoardingBundle.mcWorkerEye"
        /// </summary>
        public static readonly SpriteResource mcWorkerEye = new SpriteResource("WorkersBoardingBundle/sprite/mcWorkerEye");

        /// <summary>
        /// C# runs static field initialisers in the order they appear in the class. Because this
        /// field comes last, every resource handle above already exists when the constructor runs.
        /// If it were moved above them, code run by the constructor or by ContentBundle
        /// initialisation would see those fields as null.
        /// </summary>
        public static readonly WorkersBoardingBundle instance = new WorkersBoardingBundle();
    }
}
