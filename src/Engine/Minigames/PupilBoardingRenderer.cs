/*
 * Shows a pupil on a clip that holds one character per frame. The pupil's character picks the
 * frame and the matching child clip charN, and its colour picks a frame of that character's colour
 * clip.
 */
using Flunity;
using Data.Passangers;
using Flunity.Internal;

namespace Engine.Minigames
{
	public class PupilBoardingRenderer
	{
		MovieClip _content;
		MovieClip _colorClip;
		PupilPassanger _data;

		public PupilBoardingRenderer (MovieClip content, PupilPassanger data)
		{
			_data = data;
			_content = content;
			_content.currentFrame = GetPassangerID ();
			// The colour clip is looked up once, under the character frame set just above, and is
			// reused by Refresh.
			_colorClip = GetColorClip ();
			Refresh ();
		}

		MovieClip GetCharClip ()
		{
			// Character ids are zero-based but child names are one-based, so id 0 gives char1.
			return _content.GetChildByName ("char" + (GetPassangerID () + 1)) as MovieClip;
		}

		MovieClip GetColorClip ()
		{
			return GetCharClip ().GetChildByName ("mcColorClip") as MovieClip;
		}

		int GetPassangerID ()
		{
			return PupilPassanger.CHAR_FRAMES_MAP [_data.character];
		}

		public void Refresh ()
		{
			int passangerID = PupilPassanger.CHAR_FRAMES_MAP [_data.character];
			_content.currentFrame = passangerID;
			// random char animation
			FrameAnimationExt.GotoRandomFrame (GetCharClip ());
			FrameAnimationExt.Play (GetCharClip ());
			DisplayUtil.PlayAllChildren (GetCharClip (), false);
			// set passanger color
			_colorClip.currentFrame = PupilPassanger.COLOR_FRAMES_MAP [_data.color];
			FrameAnimationExt.Stop (_colorClip);
		}

		public void Destroy ()
		{
			_content.DetachFromParent ();
		}

		public bool visible {
			get {
				return _content.visible;
			}
			set {
				_content.visible = value;
			}
		}


	}
}
