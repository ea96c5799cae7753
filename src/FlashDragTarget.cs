/*
 * Makes a display container draggable by its child named "touchRect". A touch beginning there
 * makes the content follow that touch each frame. When the same touch ends anywhere on the stage,
 * the content tweens back to its default position. Events report drag start, drag stop, return and
 * destroy, and Destroy unhooks the input handlers.
 */
using System;
using Flunity;
using UnityEngine;
using System.Linq;
using Flunity.Utils;

public class FlashDragTarget
{
	private TouchRect _touchRect;
	private Vector2 _defaultPos;
	private Vector2 _touchDelta;
	private DisplayObject _content;
	private InputController _inputController;
	/// <summary>
	/// -1 means no drag. Otherwise it holds the id of the followed touch, which the global
	/// touch-end handler compares against.
	/// </summary>
	private int _dragTouchId = -1;
	private bool _active = true;

	public FlashDragTarget(DisplayContainer content)
	{
		_content = content;
		_touchRect = content.GetChildByName("touchRect") as TouchRect;
		_touchRect.TouchBegan += BeginDraging;
		_inputController = _content.stage.input;
		_inputController.TouchEnded += OnGlobalTouchEnd;
		// Default position is captured at construction and can be changed through defaultPos.
		_defaultPos = content.position;
	}

	public event Action<FlashDragTarget> onDestroy;

	public event Action<FlashDragTarget> onStopDraging;

	public event Action<FlashDragTarget> onStarDraging;

	public event Action<FlashDragTarget> onReturnToDefaultPos;

	public Rect globalBounds
	{
		get
		{
			// The touch rect is validated first so the bounds reflect the content's current
			// position.
			_touchRect.ValidateDisplayObject();
			return _touchRect.GetGlobalBounds();
		}
	}

	public Vector2 defaultPos
	{
		get { return _defaultPos; }
		set { _defaultPos = value; }
	}

	public bool active
	{
		get { return _active; }
		set { _active = value; }
	}

	public void Destroy()
	{
		_content.RemoveAllTweens();
		_touchRect.TouchBegan -= BeginDraging;
		_inputController.TouchEnded -= OnGlobalTouchEnd;
		_content.EnterFrame -= Update;
		EventUtil.Dispatch(onDestroy, this);
	}

	public void SetContentToDefaultPosition()
	{
		_content.position = _defaultPos;
	}

	private void Update(DisplayObject dobj)
	{
		// Following happens only while a touch is held and the target is active. Turning it
		// inactive pauses following without ending the drag.
		if (_dragTouchId >= 0 && _active)
		{
			TouchState touch = _inputController.touchStates.Where(
				it => it.id == _dragTouchId).FirstOrDefault();
			// Subtracting _touchDelta keeps the grab point under the finger. For example, content
			// at (100,50) grabbed at local (110,60) gives a delta of (10,10); a finger at (200,80)
			// then puts the content at (190,70).
			_content.position = (_content.parent.GlobalToLocal(touch.position) - _touchDelta);
		}
	}

	private void BeginDraging(TouchListener listener, TouchState touch)
	{
		if (_active)
		{
			_dragTouchId = touch.id;
			_content.EnterFrame += Update;
			// Removing tweens stops a running return tween from pulling the content back during a
			// new drag.
			_content.RemoveAllTweens();
			_touchDelta = (_content.parent.GlobalToLocal(touch.position) - _content.position);
			EventUtil.Dispatch(onStarDraging, this);
		}
	}

	private void StopDraging()
	{
		_dragTouchId = -1;
		_content.EnterFrame -= Update;
		// onStopDraging fires immediately, while onReturnToDefaultPos fires only after the 500
		// return tween completes.
		_content.Tween(500).Add(DisplayObject.POSITION, _defaultPos).OnComplete(OnReturnToDefaultPos);
		EventUtil.Dispatch(onStopDraging, this);
	}

	private void OnGlobalTouchEnd(TouchState touch)
	{
		if (touch.id == _dragTouchId)
		{
			StopDraging();
		}
	}

	private void OnReturnToDefaultPos()
	{
		EventUtil.Dispatch(onReturnToDefaultPos, this);
	}
}
