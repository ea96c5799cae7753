using Engine.Minigames;
using Flunity;
using UnityEngine;

namespace Engine.Tutorial
{
	/// <summary>
	/// Tutorial step: loops a hint sprite from the pupil to the drop point until the pupil boards.
	/// </summary>
	public class BoardPupilPassanger : TutorialActionBase
	{
		private DisplayObject _tutorContent;
		private Vector2 _dropPosition;
		private PupilBoardingController _pupilPassanger;
		private DisplayContainer _tutorClipParent;
		private SpriteResource _tutorClip;

		public BoardPupilPassanger(PupilBoardingController pupilPassanger, Vector2 dropPosition, 
			DisplayContainer tutorClipParent, SpriteResource tutorClip
		)
		{
			_tutorClip = tutorClip;
			_tutorClipParent = tutorClipParent;
			_pupilPassanger = pupilPassanger;
			_dropPosition = dropPosition;
		}

		private void AnimateTutor()
		{
			_tutorContent.RemoveAllTweens();
			Vector2 pupilDragPos = _pupilPassanger.dragTarget.globalBounds.center;
			_tutorContent.position = _tutorContent.parent.GlobalToLocal(pupilDragPos);
			// Restarts itself when the 2 s tween finishes, so the hint loops until the drag
			// begins.
			_tutorContent.Tween(2000, DisplayObject.POSITION, _tutorContent.parent.GlobalToLocal(_dropPosition), null).OnComplete(AnimateTutor);
		}

		private void OnBoard(PupilBoardingController obj)
		{
			// Unsubscribes from everything before completing, so no callback touches the detached
			// sprite.
			_pupilPassanger.onBoard -= OnBoard;
			_pupilPassanger.dragTarget.onStarDraging -= OnStartDraging;
			_pupilPassanger.dragTarget.onReturnToDefaultPos -= OnReturnToDefaultPos;
			_tutorContent.DetachFromParent();
			completed = true;
		}

		private void OnStartDraging(FlashDragTarget obj)
		{
			_tutorContent.RemoveAllTweens();
			_tutorContent.visible = false;
		}

		private void OnReturnToDefaultPos(FlashDragTarget obj)
		{
			_tutorContent.visible = true;
			AnimateTutor();
		}

		public override void Invoke()
		{
			_pupilPassanger.onBoard += OnBoard;
			_pupilPassanger.dragTarget.onStarDraging += OnStartDraging;
			_pupilPassanger.dragTarget.onReturnToDefaultPos += OnReturnToDefaultPos;
			_tutorContent = new FlashSprite(_tutorClip);
			_tutorContent.scaleXY = 1.5f;
			_tutorClipParent.AddChild(_tutorContent);
			AnimateTutor();
		}
	}
}
