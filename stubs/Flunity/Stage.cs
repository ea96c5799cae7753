// Stand-in for Flunity's stage and touch input: a FlashStage component holds the display tree's
// root and, each frame, turns the player's pointer into touches in its coordinates (x right, y
// down, the stage filling the screen), sends them to the touch listener on top, then steps the
// tree (tweens, clips, EnterFrame). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Flunity.Utils;
using UnityEngine;

namespace Flunity
{
	public struct TouchState
	{
		public int id;
		public Vector2 position;
	}

	public class InputController
	{
		readonly FlashStage _stage;
		readonly Dictionary<int, TouchListener> _pressed = new Dictionary<int, TouchListener>();

		internal InputController(FlashStage stage)
		{
			_stage = stage;
			touchStates = new List<TouchState>();
		}

		public event Action<TouchState> TouchEnded;

		public List<TouchState> touchStates { get; private set; }

		internal void Update()
		{
			foreach (Touch touch in Input.touches)
			{
				TouchState state = new TouchState
				{
					id = touch.fingerId,
					position = new Vector2(touch.position.x * _stage.width / Screen.width, (Screen.height - touch.position.y) * _stage.height / Screen.height)
				};
				touchStates.RemoveAll(it => it.id == state.id);
				if (touch.phase == TouchPhase.Began)
				{
					touchStates.Add(state);
					TouchListener listener = _stage.root.Tree().Where(it => it.touchListener != null && Shown(it) && it.GetGlobalBounds().Contains(state.position))
						.Select(it => it.touchListener).LastOrDefault();
					if (listener != null)
					{
						_pressed[state.id] = listener;
						listener.Begin(state);
					}
				}
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					TouchEnded.Dispatch(state);
					TouchListener listener;
					if (_pressed.TryGetValue(state.id, out listener))
					{
						_pressed.Remove(state.id);
						listener.End(state);
					}
				}
				else
				{
					touchStates.Add(state);
				}
			}
		}

		static bool Shown(DisplayObject target)
		{
			for (DisplayObject it = target; it != null; it = it.parent)
			{
				if (!it.visible)
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>Hears the touches that begin on its target's bounds, when no listener lies over it there.</summary>
	public class TouchListener
	{
		readonly DisplayObject _target;

		public TouchListener(DisplayObject target)
		{
			_target = target;
			target.touchListener = this;
		}

		internal event Action<TouchListener, TouchState> Began;

		public event Action<TouchListener> Pressed;

		public event Action<TouchListener> Released;

		public event Action<TouchListener> Canceled;

		internal void Begin(TouchState touch)
		{
			if (Began != null)
			{
				Began(this, touch);
			}
			Pressed.Dispatch(this);
		}

		/// <summary>Released when the touch ends on the target's bounds, Canceled elsewhere.</summary>
		internal void End(TouchState touch)
		{
			if (_target.GetGlobalBounds().Contains(touch.position))
			{
				Released.Dispatch(this);
			}
			else
			{
				Canceled.Dispatch(this);
			}
		}
	}

	public class TouchRect : DisplayObject
	{
		public TouchRect()
		{
			new TouchListener(this).Began += (listener, touch) =>
			{
				if (TouchBegan != null)
				{
					TouchBegan(listener, touch);
				}
			};
		}

		public event Action<TouchListener, TouchState> TouchBegan;
	}

	public class FlashStage : MonoBehaviour
	{
		public int width;
		public int height;
		DisplayContainer _root;
		InputController _input;

		public DisplayContainer root
		{
			get
			{
				if (_root == null)
				{
					_root = new DisplayContainer();
					_root.stageOfRoot = this;
				}
				return _root;
			}
		}

		public InputController input
		{
			get { return _input ?? (_input = new InputController(this)); }
		}

		void Update()
		{
			input.Update();
			foreach (DisplayObject item in root.Tree().ToList())
			{
				if (item.stage == this)
				{
					item.OnEnterFrame();
				}
			}
		}
	}
}
