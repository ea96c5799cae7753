// Stand-in for Flunity's display list (a Flash-like 2D scene drawn by Flunity): a plain tree of
// display objects with their positions and frames, nothing drawn. Timelines and art are blank: a
// sprite has no size of its own, and a clip that plays ends on its next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using Flunity.Utils;
using UnityEngine;

namespace Flunity
{
	public enum HAlign
	{
		CENTER,
		Center = CENTER,
		Left
	}

	public class DisplayObject
	{
		public static readonly VectorProperty<DisplayObject> POSITION = new VectorProperty<DisplayObject>(it => it.position, (it, value) => it.position = value);
		public static readonly FloatProperty<DisplayObject> SCALE_XY = new FloatProperty<DisplayObject>(it => it.scaleXY, (it, value) => it.scaleXY = value);

		public string name;
		public Vector2 anchor;
		DisplayContainer _parent;
		internal FlashStage stageOfRoot;
		internal TouchListener touchListener;
		internal readonly List<Tweener> tweeners = new List<Tweener>();

		public event Action<DisplayObject> EnterFrame;

		public event Action<DisplayObject> PlayCompleted;

		public Vector2 position { get; set; }

		public float x
		{
			get { return position.x; }
			set { position = new Vector2(value, position.y); }
		}

		public float y
		{
			get { return position.y; }
			set { position = new Vector2(position.x, value); }
		}

		/// <summary>In radians, as the game turns its figures by quarters of Mathf.PI.</summary>
		public float rotation { get; set; }

		public float scaleXY { get; set; } = 1f;

		/// <summary>Blank art has no size: it is what the code or the generated class sets.</summary>
		public Vector2 size { get; set; }

		public float width
		{
			get { return size.x; }
			set { size = new Vector2(value, size.y); }
		}

		public float height
		{
			get { return size.y; }
			set { size = new Vector2(size.x, value); }
		}

		public Color color { get; set; } = Color.white;

		public bool visible { get; set; } = true;

		public int currentFrame { get; set; }

		public DisplayContainer parent
		{
			get { return _parent; }
			set
			{
				if (value != null)
				{
					value.AddChild(this);
				}
				else
				{
					this.DetachFromParent();
				}
			}
		}

		/// <summary>The stage whose root this object is under, or null.</summary>
		public FlashStage stage
		{
			get
			{
				DisplayObject top = this;
				while (top._parent != null)
				{
					top = top._parent;
				}
				return top.stageOfRoot;
			}
		}

		internal void SetParent(DisplayContainer container)
		{
			_parent = container;
		}

		/// <summary>Transforms are worked out when asked for, so there is nothing to bring up to date.</summary>
		public void ValidateDisplayObject()
		{
		}

		internal Vector2 LocalToParent(Vector2 point)
		{
			double angle = rotation;
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			Vector2 p = point * scaleXY;
			return new Vector2(p.x * cos - p.y * sin, p.x * sin + p.y * cos) + position;
		}

		internal Vector2 ParentToLocal(Vector2 point)
		{
			double angle = -rotation;
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			Vector2 p = point - position;
			return new Vector2(p.x * cos - p.y * sin, p.x * sin + p.y * cos) * (1f / scaleXY);
		}

		/// <summary>From the stage's coordinates (the root's parent space) to this object's.</summary>
		public Vector2 GlobalToLocal(Vector2 position)
		{
			if (_parent != null)
			{
				position = _parent.GlobalToLocal(position);
			}
			return ParentToLocal(position);
		}

		internal Vector2 LocalToGlobal(Vector2 point)
		{
			for (DisplayObject it = this; it != null; it = it._parent)
			{
				point = it.LocalToParent(point);
			}
			return point;
		}

		/// <summary>The rectangle of its size around the anchor, in its own coordinates.</summary>
		public virtual Rect GetLocalBounds()
		{
			return new Rect(-anchor.x, -anchor.y, size.x, size.y);
		}

		public Rect GetGlobalBounds()
		{
			return Enclose(GetLocalBounds(), LocalToGlobal);
		}

		/// <summary>The upright rectangle around a rectangle's corners, each mapped by the transform.</summary>
		internal static Rect Enclose(Rect rect, Func<Vector2, Vector2> transform)
		{
			Vector2[] corners =
			{
				transform(new Vector2(rect.x, rect.y)),
				transform(new Vector2(rect.x + rect.width, rect.y)),
				transform(new Vector2(rect.x, rect.y + rect.height)),
				transform(new Vector2(rect.x + rect.width, rect.y + rect.height))
			};
			float xMin = corners.Min(it => it.x), yMin = corners.Min(it => it.y);
			return new Rect(xMin, yMin, corners.Max(it => it.x) - xMin, corners.Max(it => it.y) - yMin);
		}

		/// <summary>A frame of the stage: tweens step in game time, a playing clip ends, then EnterFrame.</summary>
		internal virtual void OnEnterFrame()
		{
			foreach (Tweener tweener in tweeners.ToList())
			{
				tweener.Step();
			}
			EnterFrame.Dispatch(this);
		}

		internal void OnPlayCompleted()
		{
			PlayCompleted.Dispatch(this);
		}
	}

	public class DisplayContainer : DisplayObject
	{
		readonly List<DisplayObject> _children = new List<DisplayObject>();

		public IEnumerable<DisplayObject> children
		{
			get { return _children.ToList(); }
			set
			{
				RemoveChildren();
				foreach (DisplayObject child in value)
				{
					AddChild(child);
				}
			}
		}

		public void AddChild(DisplayObject child)
		{
			AddChildAt(child, _children.Count);
		}

		public void AddChildAt(DisplayObject child, int childNum)
		{
			child.DetachFromParent();
			_children.Insert(Math.Min(childNum, _children.Count), child);
			child.SetParent(this);
		}

		/// <summary>Puts the child just under (before) the other one.</summary>
		public void AddChildBefore(DisplayObject before, DisplayObject child)
		{
			child.DetachFromParent();
			AddChildAt(child, GetChildIndex(before));
		}

		public int GetChildIndex(DisplayObject child)
		{
			return _children.IndexOf(child);
		}

		public void SetChildIndex(DisplayObject child, int childIndex)
		{
			_children.Remove(child);
			_children.Insert(childIndex, child);
		}

		internal void RemoveChild(DisplayObject child)
		{
			_children.Remove(child);
			child.SetParent(null);
		}

		public void RemoveChildren()
		{
			foreach (DisplayObject child in _children.ToList())
			{
				RemoveChild(child);
			}
		}

		public DisplayObject GetChildByName(string elementName)
		{
			return _children.FirstOrDefault(it => it.name == elementName);
		}

		/// <summary>Around its children (as they stand in it); its own size when it has none.</summary>
		public override Rect GetLocalBounds()
		{
			if (_children.Count == 0)
			{
				return base.GetLocalBounds();
			}
			Rect[] rects = _children.Select(child => Enclose(child.GetLocalBounds(), child.LocalToParent)).ToArray();
			float xMin = rects.Min(it => it.x), yMin = rects.Min(it => it.y);
			return new Rect(xMin, yMin, rects.Max(it => it.x + it.width) - xMin, rects.Max(it => it.y + it.height) - yMin);
		}

		/// <summary>This one and everything under it, back to front.</summary>
		internal IEnumerable<DisplayObject> Tree()
		{
			yield return this;
			foreach (DisplayObject child in _children.ToList())
			{
				DisplayContainer container = child as DisplayContainer;
				if (container == null)
				{
					yield return child;
					continue;
				}
				foreach (DisplayObject item in container.Tree())
				{
					yield return item;
				}
			}
		}
	}

	public interface IFrameAnimable
	{
		int currentFrame { get; set; }
	}

	/// <summary>Its timeline is blank: one frame, so playing ends on the next frame (PlayCompleted).</summary>
	public class MovieClip : DisplayContainer, IFrameAnimable
	{
		readonly MovieClipResource _res;
		internal bool isPlaying;

		public MovieClip(MovieClipResource resource)
		{
			_res = resource;
			children = ConstructInstances() ?? new DisplayObject[0];
		}

		public MovieClipResource res
		{
			get { return _res; }
		}

		internal int totalFrames
		{
			get { return 1; }
		}

		protected virtual DisplayObject[] ConstructInstances()
		{
			return null;
		}

		internal override void OnEnterFrame()
		{
			base.OnEnterFrame();
			if (isPlaying)
			{
				isPlaying = false;
				OnPlayCompleted();
			}
		}
	}

	public static class FrameAnimationExt
	{
		public static void Play(this IFrameAnimable target)
		{
			((MovieClip)target).isPlaying = true;
		}

		public static void Stop(this IFrameAnimable target)
		{
			((MovieClip)target).isPlaying = false;
		}

		public static void PlayFromBeginToEnd(this IFrameAnimable target)
		{
			target.currentFrame = 0;
			target.Play();
		}

		public static IFrameAnimable GotoRandomFrame(this IFrameAnimable target)
		{
			target.currentFrame = RandomUtil.RandomInt(0, ((MovieClip)target).totalFrames - 1);
			return target;
		}
	}

	public class FlashSprite : DisplayObject
	{
		public FlashSprite(SpriteResource resource)
		{
		}
	}

	public class EmptyObject : DisplayObject
	{
	}

	public class TextBase : DisplayObject
	{
		public Color textColor;

		public HAlign hAlignment { get; set; }

		public string text { get; set; }
	}

	public class TextField : TextBase
	{
		public TextField(string fontName, int fontSize = 0)
		{
		}
	}

	public class TextLabel : TextBase
	{
		public TextLabel(string fontName, int fontSize = 0)
		{
		}
	}

	public static class DisplayUtil
	{
		public static void DetachFromParent(this DisplayObject target)
		{
			if (target.parent != null)
			{
				target.parent.RemoveChild(target);
			}
		}

		/// <summary>Plays the container's clips, each from a random frame when asked.</summary>
		public static void PlayAllChildren(this DisplayContainer target, bool random = false)
		{
			foreach (MovieClip clip in target.children.OfType<MovieClip>())
			{
				if (random)
				{
					clip.GotoRandomFrame();
				}
				clip.Play();
			}
		}
	}
}
