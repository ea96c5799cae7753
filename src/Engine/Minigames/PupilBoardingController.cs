/*
 * Connects a pupil's data, renderer and drag target. The end of a drag is raised as onDrop for the
 * minigame to judge, and OnBoard announces boarding and then removes the draggable clip.
 */
using System;
using Flunity;
using Flunity.Utils;
using Flunity.Common;
using Flunity.Internal;
using Data.Passangers;

namespace Engine.Minigames
{
	public class PupilBoardingController
	{
		public event Action<PupilBoardingController> onDrop;
		public event Action<PupilBoardingController> onBoard;

		PupilBoardingRenderer _renderer;
		PupilPassanger _data;
		PupilDragTarget _dragTarget;

		public PupilBoardingController (PupilBoardingRenderer renderer, PupilPassanger data, PupilDragTarget dragTarget)
		{
			_dragTarget = dragTarget;
			_data = data;
			_renderer = renderer;
			_dragTarget.onStopDraging += OnDropTargetStopDraging;
		}

		void OnDropTargetStopDraging (FlashDragTarget dragTarget)
		{
			EventUtil.Dispatch (onDrop, this);
		}

		/// <summary>
		/// onBoard is raised before the drag target and renderer are destroyed, so listeners still
		/// see them intact.
		/// </summary>
		public void OnBoard ()
		{
			EventUtil.Dispatch (onBoard, this);
			_dragTarget.Destroy ();
			_renderer.Destroy ();
		}

		public PupilPassanger data {
			get {
				return _data;
			}
		}

		public PupilDragTarget dragTarget {
			get {
				return _dragTarget;
			}
		}
	}
}
