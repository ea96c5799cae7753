// Stand-in for Flunity's user interface controls: a control is a display container; a button
// keeps its active state and turns presses and releases into its state calls and releaseEvent.
using System;
using Flunity.Utils;

namespace Flunity.UserInterface.Controls
{
	public class ControlBase : DisplayContainer
	{
		internal static FlashStage currentStage;

		/// <summary>The stage that controls made from now on are for.</summary>
		public static void SetCurrentStage(FlashStage stage)
		{
			currentStage = stage;
		}
	}

	public class ButtonBase : ControlBase
	{
		bool _active = true;

		public ButtonBase(DisplayContainer parent)
		{
			this.parent = parent;
		}

		public event Action<ButtonBase> releaseEvent;

		public bool active
		{
			get { return _active; }
			set
			{
				_active = value;
				if (value)
				{
					SetActivatedState();
				}
				else
				{
					SetDeactivatedState();
				}
			}
		}

		protected void OnButtonPress()
		{
			SetPressedState();
		}

		protected void OnButtonRelease()
		{
			SetReleasedState();
			releaseEvent.Dispatch(this);
		}

		protected void OnButtonLeave()
		{
			SetReleasedState();
		}

		protected virtual void SetActivatedState()
		{
		}

		protected virtual void SetDeactivatedState()
		{
		}

		protected virtual void SetPressedState()
		{
		}

		protected virtual void SetReleasedState()
		{
		}
	}

	/// <summary>A panel of a sprite stretched to its size (art blank).</summary>
	public class Slice9Panel : ControlBase
	{
		public Slice9Panel(SpriteResource resource)
		{
		}
	}
}
