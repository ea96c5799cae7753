/*
 * Tutorial steps that start in Invoke and set completed when done. The boarding steps add a hint
 * clip to a given parent and loop it from the item to drag toward where it must go. They hide the
 * hint while a drag is in progress and restart it when the item snaps back. When boarding finishes
 * they unsubscribe and detach the hint. BoolValueChange passes a value to a callback and completes
 * in the same call.
 */
using System;
using System.Collections.Generic;
using Data.Passangers;
using Engine.Minigames;
using Engine.UI;
using Flunity;
using Flunity.Common;
using Flunity.Easing;
using Flunity.Utils;
using UnityEngine;

namespace Engine.Tutorial
{
	public class CameraGoTo : TutorialActionBase
	{
		public CameraGoTo()
		{
		}

		public override void Invoke()
		{
		}
	}


	public class BoardPupilPassanger : TutorialActionBase
	{
		/// <summary>
		/// Created from _tutorClip in Invoke and null until then, so AnimateTutor relies on Invoke
		/// having run first.
		/// </summary>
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
			// Running tweens are cleared before restarting, so two loops never drive the position
			// at once.
			_tutorContent.RemoveAllTweens();
			Vector2 pupilDragPos = _pupilPassanger.dragTarget.globalBounds.center;
			// Positions are converted from global space into the parent's local space because the
			// hint lives inside _tutorClipParent.
			_tutorContent.position = _tutorContent.parent.GlobalToLocal(pupilDragPos);
			// On completion AnimateTutor runs again, jumping back to the pupil's current position,
			// so the hint loops until it is removed.
			_tutorContent.Tween(2000, DisplayObject.POSITION, _tutorContent.parent.GlobalToLocal(_dropPosition), null).OnComplete(AnimateTutor);
		}

		private void OnBoard(PupilBoardingController obj)
		{
			// All three handlers are removed before the hint is detached, so no later drag event
			// can restart the detached sprite.
			_pupilPassanger.onBoard -= OnBoard;
			_pupilPassanger.dragTarget.onStarDraging -= OnStartDraging;
			_pupilPassanger.dragTarget.onReturnToDefaultPos -= OnReturnToDefaultPos;
			_tutorContent.DetachFromParent();
			completed = true;
		}

		private void OnStartDraging(FlashDragTarget obj)
		{
			// The hint is stopped and hidden for as long as the player holds the pupil.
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
			// Handlers are attached before the first animation, so a drag that starts at once
			// already hides the hint.
			_tutorContent.scaleXY = 1.5f;
			_tutorClipParent.AddChild(_tutorContent);
			AnimateTutor();
		}
	}

	public class BoardWorkerPassanger : TutorialActionBase
	{
		private DisplayObject _tutorContent;
		private Vector2 _dropPosition;
		private BoardingWorkerController _workerPassanger;
		private DisplayContainer _tutorClipParent;
		private SpriteResource _tutorClip;
		private PocketController _pocket;
		
		/// <summary>
		/// The worker's required coins, copied into a queue so the hint walks through them one at a
		/// time, in order.
		/// </summary>
		private Queue<WorkerPassangerCoins> _coinsToConsume;
		private WorkerCoin _currentCoin;

		public BoardWorkerPassanger(BoardingWorkerController workerPassanger, PocketController pocket, Vector2 dropPosition, 
			DisplayObject tutorClip, DisplayContainer tutorClipParent
		)
		{
			_pocket = pocket;
			// Unlike the pupil step, the hint object is passed in ready-made and is only attached
			// to the parent in Invoke.
			_tutorContent = tutorClip;
			_workerPassanger = workerPassanger;
			_coinsToConsume = new Queue<WorkerPassangerCoins>(_workerPassanger.data.nessesaryCoins);
			_dropPosition = dropPosition;
			_tutorClipParent = tutorClipParent;
		}

		private void AnimateTutor()
		{
			_tutorContent.RemoveAllTweens();
			Vector2 coinDragPos = this._currentCoin.dragTarget.globalBounds.center;
			this._tutorContent.position = _tutorContent.parent.GlobalToLocal(coinDragPos);
			// An empty 500 tween holds the hint on the coin before the chained 2000 move with Quad
			// ease-in-out. OnComplete then loops back to the coin's current position.
			this._tutorContent.Tween(500).
				Chain(2000, DisplayObject.POSITION, this._tutorContent.parent.GlobalToLocal(this._dropPosition), Quad.easeInOut).OnComplete(AnimateTutor);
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
			this._tutorClipParent.AddChild(_tutorContent);
			this.ShowNextCoin();
		}

		private void ShowNextCoin()
		{
			// Handlers come off the previous coin before the next one is chosen, so a consumed
			// coin can't restart the hint.
			if (this._currentCoin != null)
			{
				this._currentCoin.onConsume -= OnConsume;
				this._currentCoin.dragTarget.onStarDraging -= this.OnStartDraging;
				this._currentCoin.dragTarget.onReturnToDefaultPos -= this.OnReturnToDefaultPos;
			}
			
			if (this._coinsToConsume.Count > 0)
			{
				WorkerPassangerCoins ecoin = this._coinsToConsume.Dequeue();
				// LockCoins is called and then only the chosen coin's drag target is re-enabled,
				// steering the player to that coin. For example, with two coins needed, Invoke
				// shows coin one, consuming it shows coin two, and consuming that completes the
				// step.
				_pocket.LockCoins();
				this._currentCoin = this._pocket.GetCoinByType(ecoin);
				_currentCoin.dragTarget.active = true;
				this._currentCoin.onConsume += OnConsume;
				this._currentCoin.dragTarget.onStarDraging += OnStartDraging;
				this._currentCoin.dragTarget.onReturnToDefaultPos += OnReturnToDefaultPos;
				_tutorContent.visible = true;
				this.AnimateTutor();
			}
			else
			{
				// Empty queue: the step completes and the hint is removed. With no required coins
				// at all, this happens during Invoke.
				completed = true;
				_tutorContent.DetachFromParent();
			}
		}

		private void OnConsume(WorkerCoin obj)
		{
			this.ShowNextCoin();
		}
	}

	public class BoardLumbrejackPassanger : TutorialActionBase
	{
		private BoardingLumberjackController _lumberjackPassanger;
		private DisplayContainer _tutorClipParent;
		private LumberjacksBoardingPanel _boardingPanel;
		/// <summary>
		/// _dragSprite hints a drag from slot to form, and _clickClip hints a click on the slot's
		/// rotation button.
		/// </summary>
		DisplayObject _dragSprite;
		MovieClip _clickClip;
		private FigureSlot _currentFigureSlot;

		public BoardLumbrejackPassanger(BoardingLumberjackController lumberjackPassanger, 
			LumberjacksBoardingPanel boardingPanel, DisplayObject dragSprite, MovieClip clickClip, 
			DisplayContainer tutorClipParent
		)
		{
			_clickClip = clickClip;
			_dragSprite = dragSprite;
			_lumberjackPassanger = lumberjackPassanger;
			_tutorClipParent = tutorClipParent;
			_boardingPanel = boardingPanel;
		}
		
		/// <summary>
		/// This overload matches the onRotate signature, so each rotation re-evaluates which hint
		/// to show.
		/// </summary>
		private void AnimateTutor(FigureSlot slot)
		{
			AnimateTutor();
		}

		private void AnimateTutor()
		{
			// The form figure is the target shape on the panel that the current slot's figure must
			// fill.
			LumberjackFigure formFigure = _boardingPanel.GetFormFigureBySlot(_currentFigureSlot);
			_dragSprite.visible = false;
			_clickClip.visible = false;
			// Called before rotation and bounds are read below, so they reflect the slot's latest
			// transform.
			_currentFigureSlot.ValidiateContentTransform();
			// A matching rotation loops a drag hint from the slot to its form position. Otherwise
			// the click clip plays over the rotation button until the player rotates, and onRotate
			// then calls AnimateTutor again.
			if (formFigure.IsSameRotation(_currentFigureSlot.figure))
			{
				_dragSprite.RemoveAllTweens();
				_dragSprite.visible = true;
				_dragSprite.position = _dragSprite.parent.GlobalToLocal(_currentFigureSlot.dragTarget.globalBounds.center);
				Vector2 formFigureGlobalBounds = _dragSprite.parent.GlobalToLocal(formFigure.content.GetGlobalBounds().center);
				_dragSprite.Tween(500).Chain(2000, DisplayObject.POSITION, formFigureGlobalBounds, Quad.easeInOut).OnComplete(AnimateTutor);
			}
			else
			{
				_clickClip.visible = true;
				_clickClip.position = _clickClip.parent.GlobalToLocal(_currentFigureSlot.rotationButton.GetGlobalBounds().center);
				_clickClip.currentFrame = 0;
				_clickClip.Play();
			}
		}

		private void OnStartDraging(FlashDragTarget obj)
		{
			// Both hints are stopped and hidden while a figure is being dragged.
			this._dragSprite.RemoveAllTweens();
			this._dragSprite.visible = false;
			this._clickClip.Stop();
			this._clickClip.visible = false;
		}

		private void OnReturnToDefaultPos(FlashDragTarget obj)
		{
			AnimateTutor();
		}

		public override void Invoke()
		{
			_tutorClipParent.AddChild(_clickClip);
			_tutorClipParent.AddChild(_dragSprite);
			// Hints are attached before the first slot is chosen, and the panel events are hooked
			// afterwards.
			ShowNextFigure();
			// Solving the form ends the step, and each placed figure moves the hint to the next
			// top slot.
			_boardingPanel.onCurrentFormSolved += OnPassangerBoarded;
			_boardingPanel.onFigurePlaced += ShowNextFigure;
		}

		private void OnPassangerBoarded()
		{
			_boardingPanel.onCurrentFormSolved -= OnPassangerBoarded;
			_boardingPanel.onFigurePlaced -= ShowNextFigure;
			// Cleanup removes the current slot's handlers, unlocks all slots and detaches both
			// hints.
			if (_currentFigureSlot != null)
			{
				_currentFigureSlot.dragTarget.onStarDraging -= this.OnStartDraging;
				_currentFigureSlot.dragTarget.onReturnToDefaultPos -= this.OnReturnToDefaultPos;
				_currentFigureSlot.onRotate -= AnimateTutor;
			}
			completed = true;
			_boardingPanel.UnlockSlots();
			_clickClip.DetachFromParent();
			_dragSprite.DetachFromParent();
		}

		private void ShowNextFigure()
		{
			if (_currentFigureSlot != null)
			{
				_currentFigureSlot.dragTarget.onStarDraging -= this.OnStartDraging;
				_currentFigureSlot.dragTarget.onReturnToDefaultPos -= this.OnReturnToDefaultPos;
				_currentFigureSlot.onRotate -= AnimateTutor;
			}

			// When there is no top slot, no hint is shown and the step waits for
			// onCurrentFormSolved.
			if (_boardingPanel.GetTopSlot() != null)
			{
				// All slots are locked and then only the top slot is re-activated, so the player
				// can act on just that figure.
				_boardingPanel.LockSlots();
				_currentFigureSlot = _boardingPanel.GetTopSlot();
				_currentFigureSlot.active = true;
				_currentFigureSlot.dragTarget.onStarDraging += OnStartDraging;
				_currentFigureSlot.dragTarget.onReturnToDefaultPos += OnReturnToDefaultPos;
				_currentFigureSlot.onRotate += AnimateTutor;
				AnimateTutor();
			}
		}
	}
	
	

	public class BoolValueChange : TutorialActionBase
	{
		private bool _value;
		/// <summary>
		/// The target setter, invoked through EventUtil.Dispatch with the stored value.
		/// </summary>
		private Action<bool> _prop;

		public BoolValueChange(Action<bool> prop, bool value)
		{
			this._prop = prop;
			this._value = value;
		}

		public override void Invoke()
		{
			EventUtil.Dispatch(_prop, _value);
			completed = true;
		}
	}
}
