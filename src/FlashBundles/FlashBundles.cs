/*
 * Declares two content bundles whose static fields are resource handles named by paths that start
 * with the bundle name. Each bundle is reached through one static instance. A set of MovieClip
 * types follows, each bound to one MovieClipResource of LumberjackBoardingBundle, and each builds
 * its child display objects in ConstructInstances. Named children are also stored in public fields
 * so callers can reach them, and those fields stay null until ConstructInstances has run. The
 * clips nest: the boarding scene holds a FormScreen and a LumberjackBoadPanel, the panel holds the
 * two switch buttons, and McLumberjacks holds one of each lumberjack clip.
 */
using UnityEngine;
using Flunity;

namespace FlashBundles
{
	/// <summary>
	/// Bundle Name FontsBundle
	/// </summary>
	public class FontsBundle : ContentBundle
	{	
		/// <summary>
		/// Each path begins with the bundle's own name and then the asset folder; apart from the
		/// instance, this font resource is the bundle's only member.
		/// </summary>
		public static readonly FontResource default_font = new FontResource ("FontsBundle/fonts/default_font");
		
		/// <summary>
		/// Static readonly fields initialize in textual order, so the resource field above exists
		/// before this instance is created; the private constructor keeps this field as the only
		/// instance.
		/// </summary>
		public static readonly FontsBundle instance = new FontsBundle();	// singleton
		
		private FontsBundle () {}
	};
}
namespace FlashBundles
{
	/// <summary>
	/// Bundle Name LumberjackBoardingBundle
	/// </summary>
	public class LumberjackBoardingBundle : ContentBundle
	{	
		/// <summary>
		/// Every path here shares the LumberjackBoardingBundle prefix, and the subfolders anim,
		/// anim/figures, anim/forms and sprites group them; the MovieClip classes further down each
		/// pass one of these MovieClipResource fields to their base constructor.
		/// </summary>
		public static readonly MovieClipResource FormScreen = new MovieClipResource ("LumberjackBoardingBundle/anim/FormScreen");
		public static readonly MovieClipResource LumberjackBoadPanel = new MovieClipResource ("LumberjackBoardingBundle/anim/LumberjackBoadPanel");
		public static readonly MovieClipResource McLumberjack1 = new MovieClipResource ("LumberjackBoardingBundle/anim/McLumberjack1");
		public static readonly MovieClipResource McLumberjack2 = new MovieClipResource ("LumberjackBoardingBundle/anim/McLumberjack2");
		public static readonly MovieClipResource McLumberjackBoardingScene = new MovieClipResource ("LumberjackBoardingBundle/anim/McLumberjackBoardingScene");
		public static readonly MovieClipResource McLumberjacks = new MovieClipResource ("LumberjackBoardingBundle/anim/McLumberjacks");
		public static readonly MovieClipResource McRotationButton = new MovieClipResource ("LumberjackBoardingBundle/anim/McRotationButton");
		public static readonly MovieClipResource McSwitchButtonDown = new MovieClipResource ("LumberjackBoardingBundle/anim/McSwitchButtonDown");
		public static readonly MovieClipResource McSwitchButtonUp = new MovieClipResource ("LumberjackBoardingBundle/anim/McSwitchButtonUp");
		public static readonly MovieClipResource McTutorialClick = new MovieClipResource ("LumberjackBoardingBundle/anim/McTutorialClick");
		/// <summary>
		/// Figure fields are listed in string order, so Figure_10 to Figure_13 sit between Figure_1
		/// and Figure_2.
		/// </summary>
		public static readonly MovieClipResource Figure_1 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_1");
		public static readonly MovieClipResource Figure_10 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_10");
		public static readonly MovieClipResource Figure_11 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_11");
		public static readonly MovieClipResource Figure_12 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_12");
		public static readonly MovieClipResource Figure_13 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_13");
		public static readonly MovieClipResource Figure_2 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_2");
		public static readonly MovieClipResource Figure_3 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_3");
		public static readonly MovieClipResource Figure_4 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_4");
		public static readonly MovieClipResource Figure_5 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_5");
		public static readonly MovieClipResource Figure_6 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_6");
		public static readonly MovieClipResource Figure_7 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_7");
		public static readonly MovieClipResource Figure_8 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_8");
		public static readonly MovieClipResource Figure_9 = new MovieClipResource ("LumberjackBoardingBundle/anim/figures/Figure_9");
		public static readonly SpriteResource figuresContainerBg = new SpriteResource ("LumberjackBoardingBundle/anim/figuresContainerBg");
		/// <summary>
		/// Form fields cover Form_1 and Form_3 through Form_13, again in string order.
		/// </summary>
		public static readonly MovieClipResource Form_1 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_1");
		public static readonly MovieClipResource Form_10 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_10");
		public static readonly MovieClipResource Form_11 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_11");
		public static readonly MovieClipResource Form_12 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_12");
		public static readonly MovieClipResource Form_13 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_13");
		public static readonly MovieClipResource Form_3 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_3");
		public static readonly MovieClipResource Form_4 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_4");
		public static readonly MovieClipResource Form_5 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_5");
		public static readonly MovieClipResource Form_6 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_6");
		public static readonly MovieClipResource Form_7 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_7");
		public static readonly MovieClipResource Form_8 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_8");
		public static readonly MovieClipResource Form_9 = new MovieClipResource ("LumberjackBoardingBundle/anim/forms/Form_9");
		public static readonly SpriteResource formsContainerBg = new SpriteResource ("LumberjackBoardingBundle/anim/formsContainerBg");
		public static readonly SpriteResource beard = new SpriteResource ("LumberjackBoardingBundle/sprites/beard");
		public static readonly SpriteResource button_bg = new SpriteResource ("LumberjackBoardingBundle/sprites/button_bg");
		public static readonly SpriteResource char_bg = new SpriteResource ("LumberjackBoardingBundle/sprites/char_bg");
		public static readonly SpriteResource decor_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/decor_1");
		/// <summary>
		/// Figure sprites come in _1/_2 pairs per number, with pairs for 1, 2, 3, 5, 6, 7, 9 and
		/// 10; each Figure class in this file draws one pair.
		/// </summary>
		public static readonly SpriteResource figure_10_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_10_1");
		public static readonly SpriteResource figure_10_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_10_2");
		public static readonly SpriteResource figure_1_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_1_1");
		public static readonly SpriteResource figure_1_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_1_2");
		public static readonly SpriteResource figure_2_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_2_1");
		public static readonly SpriteResource figure_2_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_2_2");
		public static readonly SpriteResource figure_3_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_3_1");
		public static readonly SpriteResource figure_3_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_3_2");
		public static readonly SpriteResource figure_5_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_5_1");
		public static readonly SpriteResource figure_5_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_5_2");
		public static readonly SpriteResource figure_6_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_6_1");
		public static readonly SpriteResource figure_6_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_6_2");
		public static readonly SpriteResource figure_7_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_7_1");
		public static readonly SpriteResource figure_7_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_7_2");
		public static readonly SpriteResource figure_9_1 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_9_1");
		public static readonly SpriteResource figure_9_2 = new SpriteResource ("LumberjackBoardingBundle/sprites/figures/figure_9_2");
		/// <summary>
		/// These body parts are shared by McLumberjack1 and McLumberjack2, so replacing one of
		/// these sprites changes both characters.
		/// </summary>
		public static readonly SpriteResource lumberjack_body = new SpriteResource ("LumberjackBoardingBundle/sprites/lumberjack_body");
		public static readonly SpriteResource lumberjack_hand_left = new SpriteResource ("LumberjackBoardingBundle/sprites/lumberjack_hand_left");
		public static readonly SpriteResource lumberjack_hand_right = new SpriteResource ("LumberjackBoardingBundle/sprites/lumberjack_hand_right");
		public static readonly SpriteResource lumberjack_head = new SpriteResource ("LumberjackBoardingBundle/sprites/lumberjack_head");
		public static readonly SpriteResource lumberjack_leg = new SpriteResource ("LumberjackBoardingBundle/sprites/lumberjack_leg");
		public static readonly SpriteResource mcBg = new SpriteResource ("LumberjackBoardingBundle/sprites/mcBg");
		public static readonly SpriteResource mcTutorialFinger = new SpriteResource ("LumberjackBoardingBundle/sprites/mcTutorialFinger");
		public static readonly SpriteResource rotationIcon = new SpriteResource ("LumberjackBoardingBundle/sprites/rotationIcon");
		public static readonly SpriteResource shadow = new SpriteResource ("LumberjackBoardingBundle/sprites/shadow");
		public static readonly SpriteResource switchIcon = new SpriteResource ("LumberjackBoardingBundle/sprites/switchIcon");
		
		/// <summary>
		/// Declared after every resource field, so static initialization has created them all
		/// before this instance exists.
		/// </summary>
		public static readonly LumberjackBoardingBundle instance = new LumberjackBoardingBundle();	// singleton
		
		private LumberjackBoardingBundle () {}
	};
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name FormScreen
	/// </summary>
	public class FormScreen : MovieClip
	{	
		/// <summary>
		/// Marker with no graphic, 101 by 101 with anchor 0,0 at its corner; it is assigned only
		/// inside ConstructInstances.
		/// </summary>
		public EmptyObject bg_position;
		
		/// <summary>
		/// The parameterless form is the one other clips use inside their ConstructInstances, via
		/// object initializers that set only name.
		/// </summary>
		public FormScreen ()
			:base (LumberjackBoardingBundle.FormScreen)
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the resource is bound before parent is
		/// assigned.
		/// </summary>
		public FormScreen (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// The field is assigned inside the array expression, so bg_position and the returned
			// element are the same object.
			return new DisplayObject[] { 
				this.bg_position = new EmptyObject {name="bg_position", 
					size = new Vector2(101.0f, 101.0f), 
					anchor = new Vector2(0.0f, 0.0f)}
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name LumberjackBoadPanel
	/// </summary>
	public class LumberjackBoadPanel : MovieClip
	{	
		/// <summary>
		/// bg_position is 101 by 101 anchored at its corner, while the four markers below it are 21
		/// by 21 anchored at 10,10, the middle of 0..20 on each axis.
		/// </summary>
		public EmptyObject bg_position;
		public EmptyObject passanger_start_pos;
		public EmptyObject passanger_delta_pos;
		public EmptyObject p_f1;
		public EmptyObject p_f2;
		/// <summary>
		/// Typed as the concrete button classes, each created with only a name and its own default
		/// resource.
		/// </summary>
		public McSwitchButtonUp btn_up;
		public McSwitchButtonDown btn_down;
		
		public LumberjackBoadPanel ()
			:base (LumberjackBoardingBundle.LumberjackBoadPanel)
		{
		}

		public LumberjackBoadPanel (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Seven children, all kept in fields: the five markers set size and anchor, the two
			// buttons only a name.
			return new DisplayObject[] { 
				this.bg_position = new EmptyObject {name="bg_position", 
					size = new Vector2(101.0f, 101.0f), 
					anchor = new Vector2(0.0f, 0.0f)}, 
				this.passanger_start_pos = new EmptyObject {name="passanger_start_pos", 
					size = new Vector2(21.0f, 21.0f), 
					anchor = new Vector2(10.0f, 10.0f)}, 
				this.passanger_delta_pos = new EmptyObject {name="passanger_delta_pos", 
					size = new Vector2(21.0f, 21.0f), 
					anchor = new Vector2(10.0f, 10.0f)}, 
				this.p_f1 = new EmptyObject {name="p_f1", 
					size = new Vector2(21.0f, 21.0f), 
					anchor = new Vector2(10.0f, 10.0f)}, 
				this.p_f2 = new EmptyObject {name="p_f2", 
					size = new Vector2(21.0f, 21.0f), 
					anchor = new Vector2(10.0f, 10.0f)}, 
				this.btn_up = new McSwitchButtonUp {name="btn_up"}, 
				this.btn_down = new McSwitchButtonDown {name="btn_down"}
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McLumberjack1
	/// </summary>
	public class McLumberjack1 : MovieClip
	{	
		
		public McLumberjack1 ()
			:base (LumberjackBoardingBundle.McLumberjack1)
		{
		}

		public McLumberjack1 (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Eight parts: the same seven as McLumberjack2 in the same order, plus the beard at the
		/// end of the list.
		/// </summary>
		protected override DisplayObject[] ConstructInstances ()
		{
			// lumberjack_leg is listed twice, giving two separate FlashSprite objects from one
			// resource; none of these children is named or kept in a field.
			return new DisplayObject[] { 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_leg), 
				new FlashSprite (LumberjackBoardingBundle.shadow), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_hand_left), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_body), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_head), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_hand_right), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_leg), 
				new FlashSprite (LumberjackBoardingBundle.beard)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McLumberjack2
	/// </summary>
	public class McLumberjack2 : MovieClip
	{	
		
		public McLumberjack2 ()
			:base (LumberjackBoardingBundle.McLumberjack2)
		{
		}

		public McLumberjack2 (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Same list as McLumberjack1 without the beard; McLumberjacks uses this type for its
			// char1 field.
			return new DisplayObject[] { 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_leg), 
				new FlashSprite (LumberjackBoardingBundle.shadow), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_hand_left), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_body), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_head), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_hand_right), 
				new FlashSprite (LumberjackBoardingBundle.lumberjack_leg)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McLumberjackBoardingScene
	/// </summary>
	public class McLumberjackBoardingScene : MovieClip
	{	
		public FlashSprite mcBg;
		/// <summary>
		/// uiBg draws the char_bg sprite, so the field name does not match the resource it shows.
		/// </summary>
		public FlashSprite uiBg;
		public FormScreen mcFormScreen;
		public LumberjackBoadPanel mcBoardPanel;
		/// <summary>
		/// The verbatim text literal below runs onto the next line, so the text ends with a line
		/// break; Color32 51,62,67 with alpha 255 is fully opaque.
		/// </summary>
		public TextField tutorText;
		
		public McLumberjackBoardingScene ()
			:base (LumberjackBoardingBundle.McLumberjackBoardingScene)
		{
		}

		public McLumberjackBoardingScene (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Eleven children: the background, six decor_1 copies that no field keeps, uiBg, the form
		/// screen, the board panel and the tutorial text.
		/// </summary>
		protected override DisplayObject[] ConstructInstances ()
		{
			// FormScreen and LumberjackBoadPanel are built with their own parameterless
			// constructors, so their children come from their own ConstructInstances, not from
			// this list.
			return new DisplayObject[] { 
				this.mcBg = new FlashSprite (LumberjackBoardingBundle.mcBg){name="mcBg"}, 
				new FlashSprite (LumberjackBoardingBundle.decor_1), 
				new FlashSprite (LumberjackBoardingBundle.decor_1), 
				new FlashSprite (LumberjackBoardingBundle.decor_1), 
				new FlashSprite (LumberjackBoardingBundle.decor_1), 
				new FlashSprite (LumberjackBoardingBundle.decor_1), 
				new FlashSprite (LumberjackBoardingBundle.decor_1), 
				this.uiBg = new FlashSprite (LumberjackBoardingBundle.char_bg){name="uiBg"}, 
				this.mcFormScreen = new FormScreen {name="mcFormScreen"}, 
				this.mcBoardPanel = new LumberjackBoadPanel {name="mcBoardPanel"}, 
				this.tutorText = new TextField (@"BlocHeavy", 80) {name="tutorText", 
					text = @"Place pupils on chairs based on colours
", 
					textColor = new UnityEngine.Color32(51, 62, 67, 255), 
					hAlignment = Flunity.HAlign.CENTER, 
					size = new Vector2(811.0f, 400.0f)}
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McLumberjacks
	/// </summary>
	public class McLumberjacks : MovieClip
	{	
		/// <summary>
		/// char1 is a McLumberjack2 and char2 a McLumberjack1, so the field number does not match
		/// the class number; the beardless clip comes first.
		/// </summary>
		public McLumberjack2 char1;
		/// <summary>
		/// 10 by 10 touch area anchored at 0,0, placed between the two characters in the child
		/// list.
		/// </summary>
		public TouchRect touchRect;
		public McLumberjack1 char2;
		
		public McLumberjacks ()
			:base (LumberjackBoardingBundle.McLumberjacks)
		{
		}

		public McLumberjacks (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			return new DisplayObject[] { 
				this.char1 = new McLumberjack2 {name="char1"}, 
				this.touchRect = new TouchRect {name="touchRect", 
					size = new Vector2(10.0f, 10.0f), 
					anchor = new Vector2(0.0f, 0.0f)}, 
				this.char2 = new McLumberjack1 {name="char2"}
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McRotationButton
	/// </summary>
	public class McRotationButton : MovieClip
	{	
		
		public McRotationButton ()
			:base (LumberjackBoardingBundle.McRotationButton)
		{
		}

		public McRotationButton (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Two unnamed children: the shared button background, then the rotation icon.
			return new DisplayObject[] { 
				new FlashSprite (LumberjackBoardingBundle.button_bg), 
				new FlashSprite (LumberjackBoardingBundle.rotationIcon)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McSwitchButtonDown
	/// </summary>
	public class McSwitchButtonDown : MovieClip
	{	
		
		public McSwitchButtonDown ()
			:base (LumberjackBoardingBundle.McSwitchButtonDown)
		{
		}

		public McSwitchButtonDown (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Built from the same two sprites as McSwitchButtonUp; the two types differ only in
			// the MovieClipResource passed to the base constructor.
			return new DisplayObject[] { 
				new FlashSprite (LumberjackBoardingBundle.button_bg), 
				new FlashSprite (LumberjackBoardingBundle.switchIcon)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McSwitchButtonUp
	/// </summary>
	public class McSwitchButtonUp : MovieClip
	{	
		
		public McSwitchButtonUp ()
			:base (LumberjackBoardingBundle.McSwitchButtonUp)
		{
		}

		public McSwitchButtonUp (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Same children as McSwitchButtonDown, so any difference between the up and down
			// buttons comes from their resources, not from this list.
			return new DisplayObject[] { 
				new FlashSprite (LumberjackBoardingBundle.button_bg), 
				new FlashSprite (LumberjackBoardingBundle.switchIcon)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name McTutorialClick
	/// </summary>
	public class McTutorialClick : MovieClip
	{	
		
		public McTutorialClick ()
			:base (LumberjackBoardingBundle.McTutorialClick)
		{
		}

		public McTutorialClick (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// A single unnamed child, the tutorial finger sprite.
			return new DisplayObject[] { 
				new FlashSprite (LumberjackBoardingBundle.mcTutorialFinger)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name Figure_1
	/// </summary>
	public class Figure_1 : MovieClip
	{	
		public TouchRect touchRect;
		
		public Figure_1 ()
			:base (LumberjackBoardingBundle.Figure_1)
		{
		}

		public Figure_1 (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// touchRect comes first, ahead of the two sprite halves; like every Figure clip in
			// this file it is 10 by 10 with anchor 0,0.
			return new DisplayObject[] { 
				this.touchRect = new TouchRect {name="touchRect", 
					size = new Vector2(10.0f, 10.0f), 
					anchor = new Vector2(0.0f, 0.0f)}, 
				new FlashSprite (LumberjackBoardingBundle.figure_1_1), 
				new FlashSprite (LumberjackBoardingBundle.figure_1_2)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name Figure_10
	/// </summary>
	public class Figure_10 : MovieClip
	{	
		public TouchRect touchRect;
		
		public Figure_10 ()
			:base (LumberjackBoardingBundle.Figure_10)
		{
		}

		public Figure_10 (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Uses the figure_10 sprite pair, matching its class number.
			return new DisplayObject[] { 
				this.touchRect = new TouchRect {name="touchRect", 
					size = new Vector2(10.0f, 10.0f), 
					anchor = new Vector2(0.0f, 0.0f)}, 
				new FlashSprite (LumberjackBoardingBundle.figure_10_1), 
				new FlashSprite (LumberjackBoardingBundle.figure_10_2)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name Figure_11
	/// </summary>
	public class Figure_11 : MovieClip
	{	
		public TouchRect touchRect;
		
		public Figure_11 ()
			:base (LumberjackBoardingBundle.Figure_11)
		{
		}

		public Figure_11 (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Figure_11 draws the figure_6_1 and figure_6_2 sprites, so editing those sprites
			// changes this clip as well.
			return new DisplayObject[] { 
				this.touchRect = new TouchRect {name="touchRect", 
					size = new Vector2(10.0f, 10.0f), 
					anchor = new Vector2(0.0f, 0.0f)}, 
				new FlashSprite (LumberjackBoardingBundle.figure_6_1), 
				new FlashSprite (LumberjackBoardingBundle.figure_6_2)
			};
		}
	}
}
namespace FlashBundles
{
	/// <summary>
	/// Linkage Name Figure_12
	/// </summary>
	public class Figure_12 : MovieClip
	{	
		public TouchRect touchRect;
		
		public Figure_12 ()
			:base (LumberjackBoardingBundle.Figure_12)
		{
		}

		public Figure_12 (DisplayContainer parent)
			:this ()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances ()
		{
			// Figure_12 draws the figure_5_1 and figure_5_2 sprites, so editing those sprites
			// changes this clip as well.
			return new DisplayObject[] { 
				this.touchRect = new TouchRect {name="touchRect", 
					size = new Vector2(10.0f, 10.0f), 
					anchor = new Vector2(0.0f, 0.0f)}, 
				new FlashSprite (LumberjackBoardingBundle.figure_5_1), 
				new FlashSprite (LumberjackBoardingBundle.figure_5_2)
			};
		}
	}
}
