/*
 * A seat drop target keyed by pupil colour.
 */
using System;
using Flunity;
using Data.Passangers;

namespace Engine.Minigames
{
	public class SeatDropTarget : FlashDropTarget
	{
		
		PupilColor _type;
		bool _isEmpty;

		public SeatDropTarget(DisplayContainer content, PupilColor type):base(content)
		{
			_type = type;
		}

		public PupilColor Type {
			get {
				return _type;
			}
		}

		/// <summary>
		/// A pupil fits only if the base target check passes and its colour equals the seat's.
		/// </summary>
		public bool IsValidPupil(PupilDragTarget dragTarget)
		{
			return IsValidDragTarget (dragTarget)
				&&  Type.Equals(dragTarget.type);
		}

		public bool IsEmpty
		{
			get
			{
				return _isEmpty;
			}
		}
	}
}
