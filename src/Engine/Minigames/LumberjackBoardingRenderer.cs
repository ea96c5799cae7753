/*
 * Shows one waiting passenger. The clip is set to the frame that CHAR_FRAMES_MAP gives for the
 * passenger's character. The child clip named char plus that frame index plus one then starts
 * playing from a random frame. TweenTo moves the whole clip with a 500 ms position tween, and
 * Destroy detaches it from its parent.
 */
using Flunity;
using UnityEngine;
using Flunity.Utils;
using FlashBundles;
using Flunity.Internal;
using Data.Passangers;

namespace Engine.Minigames
{
	public class LumberjackBoardingRenderer
	{
		private Flunity.MovieClip _content;
		private LumberjackPassanger _data;

		public LumberjackBoardingRenderer(Flunity.MovieClip content, LumberjackPassanger data)
		{
			_data = data;
			_content = content;
			_content.currentFrame = GetPassangerID();
            Refresh();
		}

		private MovieClip GetCharClip()
		{
			// Child names count from one, so frame 0 uses the child char1 and frame 2 uses char3.
			return _content.GetChildByName("char" + (GetPassangerID() + 1)) as MovieClip;
		}

		private int GetPassangerID()
		{
			return LumberjackPassanger.CHAR_FRAMES_MAP[_data.character];
		}

		public void Refresh()
		{
			int id = LumberjackPassanger.CHAR_FRAMES_MAP[_data.character];
			_content.currentFrame = id;
			GetCharClip().GotoRandomFrame();
			GetCharClip().Play();
		}

		public void Destroy()
		{
			_content.DetachFromParent();
		}

		public void TweenTo(Vector2 newPos)
		{
			_content.Tween(500, DisplayObject.POSITION, newPos);
		}

		public bool visible
		{
			get
			{
				return _content.visible;
			}

			set
			{
				_content.visible = value;
			}
		}

		public Vector2 position
		{
			get
			{
				return _content.position;
			}

			set
			{
				_content.position = value;
			}
		}
	}
}
