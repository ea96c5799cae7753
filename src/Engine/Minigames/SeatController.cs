/*
 * Ties one seat's data, renderer and drop target together. It measures a passenger's distance to
 * the seat, checks the colour and records a boarded pupil.
 */
using UnityEngine;
using Data.Minigames.BoardingGame;

namespace Engine.Minigames
{
	public class SeatController
	{
		SeatRenderer _renderer;
		PupilSeatData _data;
		SeatDropTarget _dropTarget;

		public SeatController(SeatRenderer renderer, PupilSeatData data, SeatDropTarget dropTarget)
		{
			_renderer = renderer;
			_data = data;
			_dropTarget = dropTarget;
		}

		public void BoardPassanger(PupilBoardingController passanger)
		{
			// Setting currentPupil marks the seat as taken for later drops. Refresh then shows the
			// pupil on the chair.
			_data.currentPupil = passanger.data;
			_renderer.Refresh ();
		}

		public bool ValidPassanger(PupilBoardingController passanger)
		{
			return _dropTarget.IsValidPupil (passanger.dragTarget);
		}

		public Vector2 GetPassangerDeltaPos(PupilBoardingController passanger)
		{
			// Vector from the passenger's centre to the seat's centre; its length is what the
			// minigame uses as the drop distance.
			return _dropTarget.GlobalBoundsRect.center - passanger.dragTarget.globalBounds.center;
		}

		public SeatDropTarget dropTarget
		{
			get
			{
				return _dropTarget;
			}
		}
			

		public PupilSeatData data
		{
			get
			{
				return _data;
			}
		}
	}
}
