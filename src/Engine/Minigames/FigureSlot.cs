/*
 * Wraps one draggable figure and its rotate button as a single slot in the figure list. Rotating
 * turns the figure a quarter turn and raises onRotate, while releasing a drag raises
 * onFigureDroped so the owner can test the placement. The active flag gates both the drag and the
 * button, and visible shows or hides both clips together.
 */
using System;
using Flunity.UserInterface.Controls;
using Flunity;
using Flunity.Utils;
using UnityEngine;
using Engine.Abstract;

namespace Engine.Minigames
{
	public class FigureSlot
	{
		public event Action<FigureSlot> onFigureDroped;
		public event Action<FigureSlot> onRotate;

		/// <summary>
		/// Relays the drag target's stop event with this slot as the sender.
		/// </summary>
		void OnFigureDroped (FlashDragTarget obj)
		{
			EventUtil.Dispatch (onFigureDroped, this);
		}

		LumberjackFigure _figure;
		DisplayContainer _rotationButtonContent;
		ButtonBase _rotationButton;

		FlashDragTarget _figureDragTarget;

		public FigureSlot (LumberjackFigure figure, DisplayContainer rotationButton)
		{
			this._figure = figure;
			this._rotationButtonContent = rotationButton;
			this._rotationButton = new ColoredButton (rotationButton);
			this._rotationButton.releaseEvent += this.OnRotationButtonReleased;

			this._figureDragTarget = new FlashDragTarget (figure.content);
			this._figureDragTarget.onStopDraging += this.OnFigureDroped;
		}

		void OnRotationButtonReleased (ButtonBase button)
		{
			// Rotation is ignored while the slot is inactive.
			if (!active)
				return;
			// Adds a quarter turn in radians and wraps at a full turn. For example, 3π/2 + π/2 =
			// 2π becomes 0, so rotation stays in [0, 2π) when it starts there.
			_figure.content.rotation = (_figure.content.rotation + Mathf.PI * 0.5f) % (Mathf.PI * 2f);
			EventUtil.Dispatch (onRotate, this);
			MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.figure_rotate);
		}

		/// <summary>
		/// Handlers are removed before the drag target and figure are destroyed; the button clip is
		/// only detached.
		/// </summary>
		public void Destroy ()
		{
			_rotationButton.releaseEvent -= OnRotationButtonReleased;
			_figureDragTarget.onStopDraging -= OnFigureDroped;
			_figureDragTarget.Destroy ();
			_figure.Destroy ();
			_rotationButtonContent.DetachFromParent ();
		}

		public void SetPosition (Vector2 pos)
		{
			// The figure goes 130 right of the slot point and the button 230 left. The drag
			// target's default position is reset to follow the figure.
			_figure.content.position = pos + new Vector2 (130, 0);
			_figureDragTarget.defaultPos = _figure.content.position;
			_figureDragTarget.SetContentToDefaultPosition ();
			_rotationButtonContent.position = pos - new Vector2 (230, 0);
		}

		public void ValidiateContentTransform ()
		{
			_rotationButtonContent.ValidateDisplayObject ();
			_figure.content.ValidateDisplayObject ();
		}

		/// <summary>
		/// A slot starts hidden until the panel places it.
		/// </summary>
		bool _visible = false;

		public bool visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
				_figure.content.visible = _visible;
				_rotationButtonContent.visible = _visible;
			}
		}

		bool _active = true;

		public bool active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
				_figureDragTarget.active = value;
				_rotationButton.active = value;
			}
		}

		public LumberjackFigure figure
		{
			get
			{
				return _figure;
			}
		}

		public FlashDragTarget dragTarget
		{
			get
			{
				return _figureDragTarget;
			}
		}

		public DisplayContainer rotationButton
		{
			get
			{
				return _rotationButtonContent;
			}
		}
	}
}
