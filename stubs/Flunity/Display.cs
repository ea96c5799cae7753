// Stand-in for Flunity's display list (a Flash-like 2D scene drawn by Flunity): a plain tree of
// display objects with their positions and frames, nothing drawn. Timelines and art are blank.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Flunity
{
	public enum HAlign
	{
		CENTER
	}

	public class DisplayObject
	{
		public string name;
		public Vector2 anchor;
		DisplayContainer _parent;

		public Vector2 position { get; set; }

		public float rotation { get; set; }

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

		internal void SetParent(DisplayContainer container)
		{
			_parent = container;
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
				foreach (DisplayObject child in _children.ToList())
				{
					child.DetachFromParent();
				}
				foreach (DisplayObject child in value)
				{
					AddChild(child);
				}
			}
		}

		public void AddChild(DisplayObject child)
		{
			child.DetachFromParent();
			_children.Add(child);
			child.SetParent(this);
		}

		internal void RemoveChild(DisplayObject child)
		{
			_children.Remove(child);
			child.SetParent(null);
		}

		public DisplayObject GetChildByName(string elementName)
		{
			return _children.FirstOrDefault(it => it.name == elementName);
		}
	}

	public class MovieClip : DisplayContainer
	{
		readonly MovieClipResource _res;

		public MovieClip(MovieClipResource resource)
		{
			_res = resource;
			children = ConstructInstances() ?? new DisplayObject[0];
		}

		public MovieClipResource res
		{
			get { return _res; }
		}

		protected virtual DisplayObject[] ConstructInstances()
		{
			return null;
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
		public Vector2 size { get; set; }
	}

	public class TouchRect : DisplayObject
	{
		public Vector2 size { get; set; }
	}

	public class TextBase : DisplayObject
	{
		public Color textColor;

		public HAlign hAlignment { get; set; }
	}

	public class TextField : TextBase
	{
		public TextField(string fontName, int fontSize = 0)
		{
		}

		public Vector2 size { get; set; }

		public string text { get; set; }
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
	}
}
