/*
 * Draws a chair: the corner frame shows the seat colour, and once a pupil is seated, the passenger
 * clip shows that pupil.
 */
using UnityEngine;
using Data.Minigames.BoardingGame;
using FlashBundles;
using Flunity;
using Data.Passangers;

namespace Engine.Minigames
{
	public class SeatRenderer
	{
		
		PupilSeatData _data;

		McChair _content;
		MovieClip _seatCorner;
		PupilBoardingRenderer _passangerClip;

		public SeatRenderer(McChair content, PupilSeatData data)
		{
			_content = content;
			_data = data;
			_seatCorner = content.mcCorner;
			Refresh ();
		}

		public void Refresh()
		{
			_seatCorner.currentFrame = PupilPassanger.COLOR_FRAMES_MAP[_data.color];
			// The pupil renderer is made the first time a pupil appears and is reused on later
			// refreshes. It stays bound to that first pupil's data.
			if (_data.currentPupil != null && _passangerClip == null) {
				_passangerClip = new PupilBoardingRenderer (_content.mcPassanger, _data.currentPupil);
			}
			// Without a pupil, the passenger clip is hidden.
			if (_data.currentPupil == null) {
				_content.mcPassanger.visible = false;
			} else {
				_content.mcPassanger.visible = true;
				_passangerClip.Refresh ();
			}
		}

	}
}
