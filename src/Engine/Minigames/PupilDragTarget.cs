/*
 * A drag target that also carries a pupil colour for seats to compare against.
 */
using Flunity;
using Data.Passangers;

namespace Engine.Minigames
{
	public class PupilDragTarget : FlashDragTarget
	{
		
		PupilColor _type;

		public PupilDragTarget (DisplayContainer content, PupilColor type) : base (content)
		{
			_type = type;
		}

		public PupilColor type {
			get {
				return _type;
			}
		}
	}
}
