/*
 * Declares display objects for exported Flash symbols on top of the Flunity library: Figure
 * classes, each made of a touch rectangle and a pair of sprites; Form classes, each of which
 * composes several figures; and a preloader logo with its resource bundle. Each class passes its
 * clip resource to the Flunity.MovieClip base constructor and overrides ConstructInstances to
 * supply that clip's child objects as an array. Figures also store some of those children in
 * public fields while building the array, which gives callers a direct handle to them; Forms keep
 * no such fields. Every resource is read from a static field of LumberjackBoardingBundle or
 * PreloaderSceneBundle, so constructing a clip first triggers static initialization of the bundle
 * it uses.
 */
using UnityEngine;

namespace FlashBundles
{
    /// <summary>
    /// Figure_13 takes its sprites from the figure_10 pair rather than a figure_13 pair, so its
    /// artwork comes from those sprites while its own Figure_13 resource goes to the base.
    /// </summary>
    public class Figure_13 : Flunity.MovieClip
    {
        /// <summary>
        /// Assigned only inside ConstructInstances, so it is null until that override has run;
        /// afterwards it refers to the same object stored in slot 0 of the returned array.
        /// </summary>
        public Flunity.TouchRect touchRect;

        /// <summary>
        /// The parameterless constructor only hands this figure's clip resource to the base; the
        /// overload below chains through it.
        /// </summary>
        public Figure_13(): base (LumberjackBoardingBundle.Figure_13) {}
        /// <summary>
        /// Because this() runs first, the base constructor has finished before parent is assigned,
        /// so attaching to the container is the last step of construction.
        /// </summary>
        public Figure_13(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            // The array length must match the number of slots filled below, three here, or the
            // unfilled slot is left null.
            var items = new Flunity.DisplayObject[3];
            // The chained assignment stores the touch area in the field and in slot 0 in one step;
            // it is 10 by 10 with its anchor at (0, 0), the same values every figure in this file
            // uses.
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_10_1);
            items[2] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_10_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Figure_2 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;

        public Figure_2(): base (LumberjackBoardingBundle.Figure_2) {}
        public Figure_2(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            // The same layout as Figure_13, with the touch area ahead of the figure_2 sprite pair
            // in array order.
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_2_1);
            items[2] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_2_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Figure_3 adds a second named child, s_h, between its two sprites, so its array has four
    /// slots instead of three.
    /// </summary>
    public class Figure_3 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;
        /// <summary>
        /// An empty object of 101 by 101 with anchor (0, 0); like touchRect, it is assigned only
        /// while ConstructInstances runs and is not set before that.
        /// </summary>
        public Flunity.EmptyObject s_h;

        public Figure_3(): base (LumberjackBoardingBundle.Figure_3) {}
        public Figure_3(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_3_1);
            // s_h sits in slot 2, between the two sprites, so the second sprite moves to slot 3
            // and any code indexing the children must allow for the extra slot.
            items[2] = s_h = new Flunity.EmptyObject(){ name = "s_h", size = new Vector2(101f, 101f), anchor = new Vector2(0, 0) };            
            items[3] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_3_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Figure_4 reuses the figure_2 sprite pair, so its children match Figure_2 one for one and the
    /// two differ only in the clip resource passed to the base.
    /// </summary>
    public class Figure_4 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;

        public Figure_4(): base (LumberjackBoardingBundle.Figure_4) {}
        public Figure_4(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_2_1);
            items[2] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_2_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Figure_5 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;

        public Figure_5(): base (LumberjackBoardingBundle.Figure_5) {}
        public Figure_5(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            // The figure_5 sprites fill slots 1 and 2, after the touch area in slot 0, as in most
            // figures here.
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_5_1);
            items[2] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_5_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Figure_6 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;

        public Figure_6(): base (LumberjackBoardingBundle.Figure_6) {}
        public Figure_6(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_6_1);
            items[2] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_6_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Figure_7 has the same four-slot layout as Figure_3, touch area first and s_h between the
    /// figure_7 sprites.
    /// </summary>
    public class Figure_7 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;
        public Flunity.EmptyObject s_h;

        public Figure_7(): base (LumberjackBoardingBundle.Figure_7) {}
        public Figure_7(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_7_1);
            items[2] = s_h = new Flunity.EmptyObject(){ name = "s_h", size = new Vector2(101f, 101f), anchor = new Vector2(0, 0) };            
            items[3] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_7_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Figure_8 reuses the figure_7 sprites and the same four-slot layout as Figure_7, so its
    /// children are the same as Figure_7's and only its clip resource differs.
    /// </summary>
    public class Figure_8 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;
        public Flunity.EmptyObject s_h;

        public Figure_8(): base (LumberjackBoardingBundle.Figure_8) {}
        public Figure_8(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[1] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_7_1);
            items[2] = s_h = new Flunity.EmptyObject(){ name = "s_h", size = new Vector2(101f, 101f), anchor = new Vector2(0, 0) };            
            items[3] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_7_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Figure_9 : Flunity.MovieClip
    {
        public Flunity.TouchRect touchRect;

        public Figure_9(): base (LumberjackBoardingBundle.Figure_9) {}
        public Figure_9(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            // Here a sprite takes slot 0 and the touch area moves to slot 1, the only figure in
            // this file with that order, so code that reads children by index must not assume the
            // touch area comes first.
            items[0] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_9_1);
            items[1] = touchRect = new Flunity.TouchRect(){ name = "touchRect", size = new Vector2(10f, 10f), anchor = new Vector2(0, 0) };            
            items[2] = new Flunity.FlashSprite(LumberjackBoardingBundle.figure_9_2);
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Form_1 composes five figures and keeps no fields for them; its list matches Form_9 slot for
    /// slot, so the two differ only in the clip resource given to the base.
    /// </summary>
    public class Form_1 : Flunity.MovieClip
    {

        public Form_1(): base (LumberjackBoardingBundle.Form_1) {}
        public Form_1(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[5];
            // Each figure is built with its parameterless constructor and no parent argument, and
            // every construction of a Form creates fresh figure objects, so no figure is shared
            // between two forms.
            items[0] = new Figure_4();
            items[1] = new Figure_11();
            items[2] = new Figure_5();
            items[3] = new Figure_13();
            items[4] = new Figure_10();
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Form_10 holds the same three figures in the same order as Form_11; only the clip resource
    /// differs.
    /// </summary>
    public class Form_10 : Flunity.MovieClip
    {

        public Form_10(): base (LumberjackBoardingBundle.Form_10) {}
        public Form_10(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            items[0] = new Figure_5();
            // Figure_3 brings its own s_h child, so this form contains one s_h object beneath the
            // figure in slot 1.
            items[1] = new Figure_3();
            items[2] = new Figure_10();
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Form_11 : Flunity.MovieClip
    {

        public Form_11(): base (LumberjackBoardingBundle.Form_11) {}
        public Form_11(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[3];
            items[0] = new Figure_5();
            items[1] = new Figure_3();
            items[2] = new Figure_10();
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Form_12 and Form_13 build identical four-figure lists, Figure_10, Figure_3, Figure_13 and
    /// Figure_1, and differ only in their clip resources.
    /// </summary>
    public class Form_12 : Flunity.MovieClip
    {

        public Form_12(): base (LumberjackBoardingBundle.Form_12) {}
        public Form_12(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = new Figure_10();
            items[1] = new Figure_3();
            items[2] = new Figure_13();
            items[3] = new Figure_1();
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Form_13 : Flunity.MovieClip
    {

        public Form_13(): base (LumberjackBoardingBundle.Form_13) {}
        public Form_13(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = new Figure_10();
            items[1] = new Figure_3();
            items[2] = new Figure_13();
            items[3] = new Figure_1();
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Form_3 and Form_8 share the same five figures in the same order, with Figure_7 in slot 2.
    /// </summary>
    public class Form_3 : Flunity.MovieClip
    {

        public Form_3(): base (LumberjackBoardingBundle.Form_3) {}
        public Form_3(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[5];
            items[0] = new Figure_4();
            items[1] = new Figure_11();
            items[2] = new Figure_7();
            items[3] = new Figure_10();
            items[4] = new Figure_1();
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Form_4 and Form_6 build the same list: Figure_11, Figure_1, Figure_3, Figure_12.
    /// </summary>
    public class Form_4 : Flunity.MovieClip
    {

        public Form_4(): base (LumberjackBoardingBundle.Form_4) {}
        public Form_4(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = new Figure_11();
            items[1] = new Figure_1();
            items[2] = new Figure_3();
            items[3] = new Figure_12();
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// Form_5 and Form_7 build the same list, and because it includes both Figure_3 and Figure_7,
    /// each of these forms holds two separate s_h objects.
    /// </summary>
    public class Form_5 : Flunity.MovieClip
    {

        public Form_5(): base (LumberjackBoardingBundle.Form_5) {}
        public Form_5(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = new Figure_3();
            items[1] = new Figure_11();
            items[2] = new Figure_5();
            items[3] = new Figure_7();
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Form_6 : Flunity.MovieClip
    {

        public Form_6(): base (LumberjackBoardingBundle.Form_6) {}
        public Form_6(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = new Figure_11();
            items[1] = new Figure_1();
            items[2] = new Figure_3();
            items[3] = new Figure_12();
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Form_7 : Flunity.MovieClip
    {

        public Form_7(): base (LumberjackBoardingBundle.Form_7) {}
        public Form_7(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[4];
            items[0] = new Figure_3();
            items[1] = new Figure_11();
            items[2] = new Figure_5();
            items[3] = new Figure_7();
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Form_8 : Flunity.MovieClip
    {

        public Form_8(): base (LumberjackBoardingBundle.Form_8) {}
        public Form_8(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[5];
            items[0] = new Figure_4();
            items[1] = new Figure_11();
            items[2] = new Figure_7();
            items[3] = new Figure_10();
            items[4] = new Figure_1();
            return items;
        }
    }
}

namespace FlashBundles
{
    public class Form_9 : Flunity.MovieClip
    {

        public Form_9(): base (LumberjackBoardingBundle.Form_9) {}
        public Form_9(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            var items = new Flunity.DisplayObject[5];
            items[0] = new Figure_4();
            items[1] = new Figure_11();
            items[2] = new Figure_5();
            items[3] = new Figure_13();
            items[4] = new Figure_10();
            return items;
        }
    }
}

namespace FlashBundles
{
    /// <summary>
    /// A static holder for the preloader's resources: the private constructor means the instance
    /// field below is the only object of this type created here, and each resource is a static
    /// readonly field created from a path under PreloaderSceneBundle.
    /// </summary>
    public class PreloaderSceneBundle: Flunity.ContentBundle
    {
        private PreloaderSceneBundle(){}

        /// <summary>
        /// The movie clip resource uses the anim folder and the sprite resources use sprites; the
        /// McCyvotixLogo class below passes this field to its base constructor.
        /// </summary>
        public static readonly Flunity.MovieClipResource McCyvotixLogo = new Flunity.MovieClipResource("PreloaderSceneBundle/anim/McCyvotixLogo");
        public static readonly Flunity.SpriteResource sLogoCyvotixPart1 = new Flunity.SpriteResource("PreloaderSceneBundle/sprites/sLogoCyvotixPart1");
        public static readonly Flunity.SpriteResource sLogoCyvotixPart2 = new Flunity.SpriteResource("PreloaderSceneBundle/sprites/sLogoCyvotixPart2");
        /// <summary>
        /// The four letter sprites are declared in the order D, I, K, S, but the logo clip places
        /// them in a different order, so the field order here has no effect on layering.
        /// </summary>
        public static readonly Flunity.SpriteResource sSumbolD = new Flunity.SpriteResource("PreloaderSceneBundle/sprites/sSumbolD");
        public static readonly Flunity.SpriteResource sSumbolI = new Flunity.SpriteResource("PreloaderSceneBundle/sprites/sSumbolI");
        public static readonly Flunity.SpriteResource sSumbolK = new Flunity.SpriteResource("PreloaderSceneBundle/sprites/sSumbolK");
        public static readonly Flunity.SpriteResource sSumbolS = new Flunity.SpriteResource("PreloaderSceneBundle/sprites/sSumbolS");
        
        /// <summary>
        /// Declared after the resource fields, and C# runs static field initializers in textual
        /// order, so every resource above already exists when this constructor runs.
        /// </summary>
        public static readonly PreloaderSceneBundle instance = new PreloaderSceneBundle();
    }
}

namespace FlashBundles
{
    /// <summary>
    /// The logo clip uses PreloaderSceneBundle instead of LumberjackBoardingBundle and keeps no
    /// public fields, so none of its six pieces is exposed as a member.
    /// </summary>
    public class McCyvotixLogo : Flunity.MovieClip
    {

        /// <summary>
        /// Reading PreloaderSceneBundle.McCyvotixLogo here is what first forces that bundle's
        /// static fields, including its instance, to be initialized.
        /// </summary>
        public McCyvotixLogo(): base (PreloaderSceneBundle.McCyvotixLogo) {}
        public McCyvotixLogo(Flunity.DisplayContainer parent): this() { this.parent = parent; }

        protected override Flunity.DisplayObject[] ConstructInstances()
        {
            // Six logo pieces: two main parts, then four letter sprites. The slot order follows
            // the exported McCyvotixLogo clip, and with no touch area this logo cannot receive
            // input.
            var items = new Flunity.DisplayObject[6];
            items[0] = new Flunity.FlashSprite(PreloaderSceneBundle.sLogoCyvotixPart1);
            items[1] = new Flunity.FlashSprite(PreloaderSceneBundle.sLogoCyvotixPart2);
            // The letters go in the order K, I, D, S, which differs from the bundle's declaration
            // order; only the order of this array reaches the base, so swapping slots changes
            // where each letter ends up among the children.
            items[2] = new Flunity.FlashSprite(PreloaderSceneBundle.sSumbolK);
            items[3] = new Flunity.FlashSprite(PreloaderSceneBundle.sSumbolI);
            items[4] = new Flunity.FlashSprite(PreloaderSceneBundle.sSumbolD);
            items[5] = new Flunity.FlashSprite(PreloaderSceneBundle.sSumbolS);
            return items;
        }
    }
}
