/*
 * Maps named animation and sprite assets to resource objects and builds display trees from them.
 * PupilsBoardingBundle holds one static resource field per asset plus a single shared instance.
 * Each MovieClip subclass passes one of the MovieClipResource fields to its base constructor and
 * overrides ConstructInstances to return its children, either as FlashSprites over the
 * SpriteResource fields or as nested clips. Character clips compose downward: a McCharN or
 * McCharNSit holds a McCharNBody with four body sprites, and most also hold a head clip that
 * layers a head sprite with closed-eye sprites. Children that callers need later are stored in
 * public fields as they are created.
 */
using Flunity;
using UnityEngine;

namespace FlashBundles
{
	/// <summary>
	/// Acts as the catalog for this content group: its static fields are the handles the clip
	/// classes below use to reach their assets, and the private constructor with the static
	/// instance allows one object of the type.
	/// </summary>
	public class PupilsBoardingBundle : ContentBundle
	{
		/// <summary>
		/// Movie clip resources live under the anim folder. Each path is the bundle name, the
		/// folder, and the same identifier as the field, and each clip class below passes the
		/// matching field to its base constructor.
		/// </summary>
		public static readonly MovieClipResource McBussBg = new MovieClipResource("PupilsBoardingBundle/anim/McBussBg");
		public static readonly MovieClipResource McChair = new MovieClipResource("PupilsBoardingBundle/anim/McChair");
		public static readonly MovieClipResource McChar1 = new MovieClipResource("PupilsBoardingBundle/anim/McChar1");
		public static readonly MovieClipResource McChar1Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar1Body");
		public static readonly MovieClipResource McChar1Head = new MovieClipResource("PupilsBoardingBundle/anim/McChar1Head");
		public static readonly MovieClipResource McChar1Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar1Sit");
		public static readonly MovieClipResource McChar2 = new MovieClipResource("PupilsBoardingBundle/anim/McChar2");
		public static readonly MovieClipResource McChar2Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar2Body");
		public static readonly MovieClipResource McChar2Head = new MovieClipResource("PupilsBoardingBundle/anim/McChar2Head");
		public static readonly MovieClipResource McChar2Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar2Sit");
		public static readonly MovieClipResource McChar3 = new MovieClipResource("PupilsBoardingBundle/anim/McChar3");
		public static readonly MovieClipResource McChar3Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar3Body");
		public static readonly MovieClipResource McChar3Head = new MovieClipResource("PupilsBoardingBundle/anim/McChar3Head");
		public static readonly MovieClipResource McChar3Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar3Sit");
		public static readonly MovieClipResource McChar4 = new MovieClipResource("PupilsBoardingBundle/anim/McChar4");
		public static readonly MovieClipResource McChar4Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar4Body");
		public static readonly MovieClipResource McChar4Head1 = new MovieClipResource("PupilsBoardingBundle/anim/McChar4Head1");
		public static readonly MovieClipResource McChar4Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar4Sit");
		public static readonly MovieClipResource McChar5 = new MovieClipResource("PupilsBoardingBundle/anim/McChar5");
		public static readonly MovieClipResource McChar5Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar5Body");
		public static readonly MovieClipResource McChar5Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar5Sit");
		public static readonly MovieClipResource McChar6 = new MovieClipResource("PupilsBoardingBundle/anim/McChar6");
		public static readonly MovieClipResource McChar6Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar6Body");
		public static readonly MovieClipResource McChar6Head = new MovieClipResource("PupilsBoardingBundle/anim/McChar6Head");
		public static readonly MovieClipResource McChar6Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar6Sit");
		public static readonly MovieClipResource McChar7 = new MovieClipResource("PupilsBoardingBundle/anim/McChar7");
		public static readonly MovieClipResource McChar7Body = new MovieClipResource("PupilsBoardingBundle/anim/McChar7Body");
		public static readonly MovieClipResource McChar7Head = new MovieClipResource("PupilsBoardingBundle/anim/McChar7Head");
		public static readonly MovieClipResource McChar7Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar7Sit");
		public static readonly MovieClipResource McChar8 = new MovieClipResource("PupilsBoardingBundle/anim/McChar8");
		public static readonly MovieClipResource McChar8Head = new MovieClipResource("PupilsBoardingBundle/anim/McChar8Head");
		public static readonly MovieClipResource McChar8Sit = new MovieClipResource("PupilsBoardingBundle/anim/McChar8Sit");
		public static readonly MovieClipResource McCharList = new MovieClipResource("PupilsBoardingBundle/anim/McCharList");
		public static readonly MovieClipResource McChars = new MovieClipResource("PupilsBoardingBundle/anim/McChars");
		public static readonly MovieClipResource McCharsSit = new MovieClipResource("PupilsBoardingBundle/anim/McCharsSit");
		public static readonly MovieClipResource McColorChair = new MovieClipResource("PupilsBoardingBundle/anim/McColorChair");
		public static readonly MovieClipResource McPupilsBoardingScene = new MovieClipResource("PupilsBoardingBundle/anim/McPupilsBoardingScene");
		/// <summary>
		/// Sprite resources live under the sprites folder and are the leaves of every display tree
		/// here. One resource can back several FlashSprite objects, as the paired leg and
		/// background sprites below show.
		/// </summary>
		public static readonly SpriteResource mcBg = new SpriteResource("PupilsBoardingBundle/sprites/mcBg");
		public static readonly SpriteResource mcBgBuss = new SpriteResource("PupilsBoardingBundle/sprites/mcBgBuss");
		public static readonly SpriteResource mcChair = new SpriteResource("PupilsBoardingBundle/sprites/mcChair");
		public static readonly SpriteResource mcChar1Body1 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Body1");
		public static readonly SpriteResource mcChar1Body2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Body2");
		public static readonly SpriteResource mcChar1Body3 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Body3");
		public static readonly SpriteResource mcChar1Body4 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Body4");
		public static readonly SpriteResource mcChar1Hand = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Hand");
		public static readonly SpriteResource mcChar1Hand2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Hand2");
		public static readonly SpriteResource mcChar1Hand3 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Hand3");
		public static readonly SpriteResource mcChar1Hand4 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Hand4");
		public static readonly SpriteResource mcChar1Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Head");
		public static readonly SpriteResource mcChar1Leg = new SpriteResource("PupilsBoardingBundle/sprites/mcChar1Leg");
		public static readonly SpriteResource mcChar2Body1 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar2Body1");
		public static readonly SpriteResource mcChar2Body2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar2Body2");
		public static readonly SpriteResource mcChar2Body3 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar2Body3");
		public static readonly SpriteResource mcChar2Body4 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar2Body4");
		public static readonly SpriteResource mcChar2Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar2Head");
		public static readonly SpriteResource mcChar2Leg = new SpriteResource("PupilsBoardingBundle/sprites/mcChar2Leg");
		public static readonly SpriteResource mcChar3Body1 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar3Body1");
		public static readonly SpriteResource mcChar3Body2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar3Body2");
		public static readonly SpriteResource mcChar3Body3 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar3Body3");
		public static readonly SpriteResource mcChar3Body4 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar3Body4");
		public static readonly SpriteResource mcChar3Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar3Head");
		public static readonly SpriteResource mcChar3Leg = new SpriteResource("PupilsBoardingBundle/sprites/mcChar3Leg");
		public static readonly SpriteResource mcChar4Body1 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Body1");
		public static readonly SpriteResource mcChar4Body2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Body2");
		public static readonly SpriteResource mcChar4Body3 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Body3");
		public static readonly SpriteResource mcChar4Body4 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Body4");
		public static readonly SpriteResource mcChar4Head1 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Head1");
		public static readonly SpriteResource mcChar4Head2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Head2");
		public static readonly SpriteResource mcChar4Leg = new SpriteResource("PupilsBoardingBundle/sprites/mcChar4Leg");
		public static readonly SpriteResource mcChar5Body1 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar5Body1");
		public static readonly SpriteResource mcChar5Body2 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar5Body2");
		public static readonly SpriteResource mcChar5Body3 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar5Body3");
		public static readonly SpriteResource mcChar5Body4 = new SpriteResource("PupilsBoardingBundle/sprites/mcChar5Body4");
		public static readonly SpriteResource mcChar5Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar5Head");
		public static readonly SpriteResource mcChar5Leg = new SpriteResource("PupilsBoardingBundle/sprites/mcChar5Leg");
		public static readonly SpriteResource mcChar6Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar6Head");
		public static readonly SpriteResource mcChar6Leg = new SpriteResource("PupilsBoardingBundle/sprites/mcChar6Leg");
		public static readonly SpriteResource mcChar7Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar7Head");
		public static readonly SpriteResource mcChar8Head = new SpriteResource("PupilsBoardingBundle/sprites/mcChar8Head");
		public static readonly SpriteResource mcCharBg = new SpriteResource("PupilsBoardingBundle/sprites/mcCharBg");
		public static readonly SpriteResource mcChareHand = new SpriteResource("PupilsBoardingBundle/sprites/mcChareHand");
		public static readonly SpriteResource mcCloseEye3 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEye3");
		public static readonly SpriteResource mcCloseEye4 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEye4");
		public static readonly SpriteResource mcCloseEye6 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEye6");
		public static readonly SpriteResource mcCloseEye7 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEye7");
		public static readonly SpriteResource mcCloseEye8 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEye8");
		public static readonly SpriteResource mcCloseEyeL1 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEyeL1");
		public static readonly SpriteResource mcCloseEyeL2 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEyeL2");
		public static readonly SpriteResource mcCloseEyeR1 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEyeR1");
		public static readonly SpriteResource mcCloseEyeR2 = new SpriteResource("PupilsBoardingBundle/sprites/mcCloseEyeR2");
		public static readonly SpriteResource mcColorChair = new SpriteResource("PupilsBoardingBundle/sprites/mcColorChair");
		public static readonly SpriteResource mcColorChair2 = new SpriteResource("PupilsBoardingBundle/sprites/mcColorChair2");
		public static readonly SpriteResource mcColorChair3 = new SpriteResource("PupilsBoardingBundle/sprites/mcColorChair3");
		public static readonly SpriteResource mcColorChair4 = new SpriteResource("PupilsBoardingBundle/sprites/mcColorChair4");
		public static readonly SpriteResource mcShadow = new SpriteResource("PupilsBoardingBundle/sprites/mcShadow");
		public static readonly SpriteResource mcTutorialFinger = new SpriteResource("PupilsBoardingBundle/sprites/mcTutorialFinger");

		/// <summary>
		/// C# runs static field initializers in textual order, so every resource field above is
		/// already assigned when this instance is created.
		/// </summary>
		public static readonly PupilsBoardingBundle instance = new PupilsBoardingBundle();

		/// <summary>
		/// Private, so code outside the class cannot call new on it and instance stays the one
		/// object of this type.
		/// </summary>
		private PupilsBoardingBundle()
		{
		}
	}

	/// <summary>
	/// Two-child clip whose children are both FlashSprites over mcBgBuss, so the one sprite asset
	/// appears as two separate display objects.
	/// </summary>
	public class McBussBg : MovieClip
	{
		public McBussBg()
			: base(PupilsBoardingBundle.McBussBg)
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the base class is set up with the
		/// McBussBg resource before parent is assigned. Every clip class below repeats this pair of
		/// constructors.
		/// </summary>
		public McBussBg(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Builds a new array of fresh objects on each call. The entries are positional, so the
		/// base class receives them in exactly this order.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcBgBuss),
				new FlashSprite(PupilsBoardingBundle.mcBgBuss),
			};
		}
	}

	/// <summary>
	/// Seat clip combining the chair sprite, a McColorChair, a McCharsSit and a touch area, with
	/// the last three exposed as fields.
	/// </summary>
	public class McChair : MovieClip
	{
		/// <summary>
		/// These fields are null until ConstructInstances has run, since they are assigned only
		/// inside its array initializer.
		/// </summary>
		public McColorChair mcCorner;
		public McCharsSit mcPassanger;
		public TouchRect touchRect;

		public McChair()
			: base(PupilsBoardingBundle.McChair)
		{
		}

		public McChair(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Each named child is assigned to its field and given a name equal to the field name in
		/// the same expression, so the field and the returned array hold the same object. The
		/// TouchRect gets a fixed 10 by 10 size and a zero anchor here.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChair),
				this.mcCorner = new McColorChair() { name = "mcCorner" },
				this.mcPassanger = new McCharsSit() { name = "mcPassanger" },
				this.touchRect = new TouchRect() { name = "touchRect", size  = new Vector2(10, 10), anchor = new Vector2(0, 0) },
			};
		}
	}

	/// <summary>
	/// Standing form of the first character: McChar1Body under mcColorClip, an unnamed McChar1Head,
	/// and two separate FlashSprites over the same leg sprite.
	/// </summary>
	public class McChar1 : MovieClip
	{
		/// <summary>
		/// Only the body is kept in a field; the head and legs get no field and no name here.
		/// </summary>
		public McChar1Body mcColorClip;

		public McChar1()
			: base(PupilsBoardingBundle.McChar1)
		{
		}

		public McChar1(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Order here is body, head, leg, leg. McChar1Sit uses the same four kinds of child but
		/// puts one leg first.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				this.mcColorClip = new McChar1Body() { name = "mcColorClip" },
				new McChar1Head(),
				new FlashSprite(PupilsBoardingBundle.mcChar1Leg),
				new FlashSprite(PupilsBoardingBundle.mcChar1Leg),
			};
		}
	}

	/// <summary>
	/// Body clip for the first character. Its four children are distinct sprites, mcChar1Body1
	/// through mcChar1Body4, that no other class here uses.
	/// </summary>
	public class McChar1Body : MovieClip
	{
		public McChar1Body()
			: base(PupilsBoardingBundle.McChar1Body)
		{
		}

		public McChar1Body(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar1Body1),
				new FlashSprite(PupilsBoardingBundle.mcChar1Body2),
				new FlashSprite(PupilsBoardingBundle.mcChar1Body3),
				new FlashSprite(PupilsBoardingBundle.mcChar1Body4),
			};
		}
	}

	/// <summary>
	/// Head clip layering the head sprite with a right and then a left closed-eye sprite.
	/// </summary>
	public class McChar1Head : MovieClip
	{
		public McChar1Head()
			: base(PupilsBoardingBundle.McChar1Head)
		{
		}

		public McChar1Head(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar1Head),
				new FlashSprite(PupilsBoardingBundle.mcCloseEyeR1),
				new FlashSprite(PupilsBoardingBundle.mcCloseEyeL1),
			};
		}
	}

	/// <summary>
	/// Seated form of the first character. It passes its own resource, McChar1Sit, to the base
	/// constructor but uses the same body, head and leg types as McChar1.
	/// </summary>
	public class McChar1Sit : MovieClip
	{
		public McChar1Body mcColorClip;

		public McChar1Sit()
			: base(PupilsBoardingBundle.McChar1Sit)
		{
		}

		public McChar1Sit(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Order is leg, body, head, leg, so one leg comes before the body and one after the head,
		/// unlike McChar1.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar1Leg),
				this.mcColorClip = new McChar1Body() { name = "mcColorClip" },
				new McChar1Head(),
				new FlashSprite(PupilsBoardingBundle.mcChar1Leg),
			};
		}
	}

	/// <summary>
	/// Second character; both leg sprites come first, then the body and the head.
	/// </summary>
	public class McChar2 : MovieClip
	{
		public McChar2Body mcColorClip;

		public McChar2()
			: base(PupilsBoardingBundle.McChar2)
		{
		}

		public McChar2(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Same four entries in the same order as McChar2Sit, so the two classes differ only in the
		/// resource passed to the base constructor.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar2Leg),
				new FlashSprite(PupilsBoardingBundle.mcChar2Leg),
				this.mcColorClip = new McChar2Body() { name = "mcColorClip" },
				new McChar2Head(),
			};
		}
	}

	/// <summary>
	/// Same four-sprite body layout as McChar1Body, over the mcChar2Body sprites.
	/// </summary>
	public class McChar2Body : MovieClip
	{
		public McChar2Body()
			: base(PupilsBoardingBundle.McChar2Body)
		{
		}

		public McChar2Body(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar2Body1),
				new FlashSprite(PupilsBoardingBundle.mcChar2Body2),
				new FlashSprite(PupilsBoardingBundle.mcChar2Body3),
				new FlashSprite(PupilsBoardingBundle.mcChar2Body4),
			};
		}
	}

	/// <summary>
	/// Like McChar1Head, a head sprite followed by right then left closed-eye sprites, here the R2
	/// and L2 variants.
	/// </summary>
	public class McChar2Head : MovieClip
	{
		public McChar2Head()
			: base(PupilsBoardingBundle.McChar2Head)
		{
		}

		public McChar2Head(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar2Head),
				new FlashSprite(PupilsBoardingBundle.mcCloseEyeR2),
				new FlashSprite(PupilsBoardingBundle.mcCloseEyeL2),
			};
		}
	}

	/// <summary>
	/// Seated form of the second character, built from the same children as McChar2.
	/// </summary>
	public class McChar2Sit : MovieClip
	{
		public McChar2Body mcColorClip;

		public McChar2Sit()
			: base(PupilsBoardingBundle.McChar2Sit)
		{
		}

		public McChar2Sit(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar2Leg),
				new FlashSprite(PupilsBoardingBundle.mcChar2Leg),
				this.mcColorClip = new McChar2Body() { name = "mcColorClip" },
				new McChar2Head(),
			};
		}
	}

	/// <summary>
	/// Third character, ordered leg, body, head, leg as in McChar1Sit.
	/// </summary>
	public class McChar3 : MovieClip
	{
		public McChar3Body mcColorClip;

		public McChar3()
			: base(PupilsBoardingBundle.McChar3)
		{
		}

		public McChar3(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar3Leg),
				this.mcColorClip = new McChar3Body() { name = "mcColorClip" },
				new McChar3Head(),
				new FlashSprite(PupilsBoardingBundle.mcChar3Leg),
			};
		}
	}

	/// <summary>
	/// Four-sprite body for the third character over the mcChar3Body sprites, laid out like the
	/// other body clips.
	/// </summary>
	public class McChar3Body : MovieClip
	{
		public McChar3Body()
			: base(PupilsBoardingBundle.McChar3Body)
		{
		}

		public McChar3Body(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar3Body1),
				new FlashSprite(PupilsBoardingBundle.mcChar3Body2),
				new FlashSprite(PupilsBoardingBundle.mcChar3Body3),
				new FlashSprite(PupilsBoardingBundle.mcChar3Body4),
			};
		}
	}

	/// <summary>
	/// Unlike the first two heads, this one adds a single closed-eye sprite, mcCloseEye3, on top of
	/// the head sprite.
	/// </summary>
	public class McChar3Head : MovieClip
	{
		public McChar3Head()
			: base(PupilsBoardingBundle.McChar3Head)
		{
		}

		public McChar3Head(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar3Head),
				new FlashSprite(PupilsBoardingBundle.mcCloseEye3),
			};
		}
	}

	/// <summary>
	/// Seated third character; its children match McChar3 in kind and order.
	/// </summary>
	public class McChar3Sit : MovieClip
	{
		public McChar3Body mcColorClip;

		public McChar3Sit()
			: base(PupilsBoardingBundle.McChar3Sit)
		{
		}

		public McChar3Sit(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar3Leg),
				this.mcColorClip = new McChar3Body() { name = "mcColorClip" },
				new McChar3Head(),
				new FlashSprite(PupilsBoardingBundle.mcChar3Leg),
			};
		}
	}

	/// <summary>
	/// Fourth character has five children: a plain mcChar4Head2 sprite first, then a leg, the body,
	/// the McChar4Head1 clip and the second leg.
	/// </summary>
	public class McChar4 : MovieClip
	{
		public McChar4Body mcColorClip;

		public McChar4()
			: base(PupilsBoardingBundle.McChar4)
		{
		}

		public McChar4(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// mcChar4Head2 is added directly as a FlashSprite rather than through a head clip, so it
		/// has no closed-eye sprite of its own; only McChar4Head1 adds one.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar4Head2),
				new FlashSprite(PupilsBoardingBundle.mcChar4Leg),
				this.mcColorClip = new McChar4Body() { name = "mcColorClip" },
				new McChar4Head1(),
				new FlashSprite(PupilsBoardingBundle.mcChar4Leg),
			};
		}
	}

	/// <summary>
	/// Four-sprite body for the fourth character, kept in mcColorClip by both McChar4 and
	/// McChar4Sit.
	/// </summary>
	public class McChar4Body : MovieClip
	{
		public McChar4Body()
			: base(PupilsBoardingBundle.McChar4Body)
		{
		}

		public McChar4Body(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar4Body1),
				new FlashSprite(PupilsBoardingBundle.mcChar4Body2),
				new FlashSprite(PupilsBoardingBundle.mcChar4Body3),
				new FlashSprite(PupilsBoardingBundle.mcChar4Body4),
			};
		}
	}

	/// <summary>
	/// Head clip over mcChar4Head1 with the single closed-eye sprite mcCloseEye4.
	/// </summary>
	public class McChar4Head1 : MovieClip
	{
		public McChar4Head1()
			: base(PupilsBoardingBundle.McChar4Head1)
		{
		}

		public McChar4Head1(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar4Head1),
				new FlashSprite(PupilsBoardingBundle.mcCloseEye4),
			};
		}
	}

	/// <summary>
	/// Seated fourth character, with the same five children in the same order as McChar4.
	/// </summary>
	public class McChar4Sit : MovieClip
	{
		public McChar4Body mcColorClip;

		public McChar4Sit()
			: base(PupilsBoardingBundle.McChar4Sit)
		{
		}

		public McChar4Sit(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar4Head2),
				new FlashSprite(PupilsBoardingBundle.mcChar4Leg),
				this.mcColorClip = new McChar4Body() { name = "mcColorClip" },
				new McChar4Head1(),
				new FlashSprite(PupilsBoardingBundle.mcChar4Leg),
			};
		}
	}

	/// <summary>
	/// Fifth character has no head clip, so the head is the plain mcChar5Head sprite and no
	/// closed-eye sprite is layered on it.
	/// </summary>
	public class McChar5 : MovieClip
	{
		public McChar5Body mcColorClip;

		public McChar5()
			: base(PupilsBoardingBundle.McChar5)
		{
		}

		public McChar5(DisplayContainer parent)
			: this()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Order is leg, body, leg, head: the two legs bracket the body and the head sprite comes
		/// last.
		/// </summary>
		protected override DisplayObject[] ConstructInstances()
		{
			return new DisplayObject[]
			{
				new FlashSprite(PupilsBoardingBundle.mcChar5Leg),
				this.mcColorClip = new McChar5Body() { name = "mcColorClip" },
				new FlashSprite(PupilsBoardingBundle.mcChar5Leg),
				new FlashSprite(PupilsBoardingBundle.mcChar5Head),
			};
		}
	}
}
