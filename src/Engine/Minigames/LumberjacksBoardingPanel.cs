/*
 * Manages the lumberjack puzzle panel: a form outline in one container and a scrolling list of
 * figure slots in another. CreateForm replaces the current form and makes one slot per figure in
 * its data. Only the first two slots in the list are shown, and the up and down buttons rotate the
 * list to bring others into view. Dropping a figure near a matching unfilled outline fills it,
 * destroys the slot and raises onFigurePlaced, while the form's onSolved is handled by
 * OnFormSolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flunity;
using Flunity.UserInterface.Controls;
using Flunity.Utils;
using UnityEngine;
using FlashBundles;
using Engine.Abstract;

namespace Engine.Minigames
{
	public partial class LumberjacksBoardingPanel
	{
		public event Action onCurrentFormSolved;
		public event Action onFigurePlaced;

		/// <summary>
		/// Maximum distance, in global units, between a dropped figure's centre and an outline's
		/// centre for the drop to count.
		/// </summary>
		const float POSITION_COMPARE_DELTA = 50;
		/// <summary>
		/// Length of each step of the completion pulse.
		/// </summary>
		const int DURATION = 200;

		List<FigureSlot> _figureSlots = new List<FigureSlot> ();

		LumberjackBoadPanel _figuresContainer;
		FormScreen _formContainer;

		LumberjackFiguresForm _currentForm;
		ColoredButton _switchUpButton;
		ColoredButton _switchDownButton;

		bool _formsSwitchEnabled = true;
		/// <summary>
		/// Only this many slots from the front of the list are laid out and shown.
		/// </summary>
		int _visibleItemsCount = 2;

		public LumberjacksBoardingPanel (LumberjackBoadPanel figuresContainer, 
			                        FormScreen formContainer)
		{
			_figuresContainer = figuresContainer;
			_formContainer = formContainer;

			// Backgrounds are nine-slice panels sized to the bg_position markers. They are
			// inserted at index 0 so they sit beneath the other children.
			Slice9Panel figureBg = new Slice9Panel (LumberjackBoardingBundle.figuresContainerBg);
			figureBg.position = _figuresContainer.bg_position.position;
			figureBg.size = _figuresContainer.bg_position.GetLocalBounds ().size;
			_figuresContainer.AddChildAt (figureBg, 0);

			Slice9Panel formBg = new Slice9Panel (LumberjackBoardingBundle.formsContainerBg);
			formBg.position = _formContainer.bg_position.position;
			formBg.size = _formContainer.bg_position.GetLocalBounds ().size;
			_formContainer.AddChildAt (formBg, 0);

			_switchUpButton = new ColoredButton (_figuresContainer.btn_up);
			_switchUpButton.releaseEvent += OnSwitchFormsUp;

			_switchDownButton = new ColoredButton (_figuresContainer.btn_down);
			_switchDownButton.releaseEvent += OnSwitchFormsDown;

			UnlockSlots();
		}

		/// <summary>
		/// Rotates the list left so the next hidden slot comes into view. For example, [A, B, C]
		/// becomes [B, C, A].
		/// </summary>
		void OnSwitchFormsUp (ButtonBase obj)
		{
			if (!_formsSwitchEnabled)
				return;
			FigureSlot slot = _figureSlots [0];
			_figureSlots.RemoveAt (0);
			_figureSlots.Add (slot);

			UpdateVisibleSlots ();
			MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.figure_rotate);
		}
		/// <summary>
		/// Rotates the list right, so [A, B, C] becomes [C, A, B].
		/// </summary>
		void OnSwitchFormsDown (ButtonBase obj)
		{
			if (!_formsSwitchEnabled)
				return;
			FigureSlot slot = _figureSlots [_figureSlots.Count - 1];
			_figureSlots.RemoveAt (_figureSlots.Count - 1);
			_figureSlots.Insert (0, slot);

			UpdateVisibleSlots ();
			MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.figure_rotate);
		}
		public void SetSwitchFormsEnabled (bool value)
		{
			_formsSwitchEnabled = value;

			_switchUpButton.active = value;
			_switchDownButton.active = value;
		}

		/// <summary>
		/// Hides every slot, then places the first _visibleItemsCount at p_f1, p_f1 + step and so
		/// on, where step = p_f2 - p_f1. With a count of 2, slot 0 sits at p_f1 and slot 1 at p_f2.
		/// The scroll buttons show only when three or more slots exist.
		/// </summary>
		void UpdateVisibleSlots ()
		{
			foreach (FigureSlot slot in _figureSlots) {
				slot.visible = false;
			}

			Vector2 startPosition = _figuresContainer.p_f1.position;
			Vector2 offset = _figuresContainer.p_f2.position - _figuresContainer.p_f1.position;
			Vector2 position = startPosition;
			for (int i = 0; i < _visibleItemsCount; i++) {
				if (_figureSlots.Count > i) {
					_figureSlots [i].SetPosition (position);
					_figureSlots [i].visible = true;
					position += offset;
				}
			}
			_figuresContainer.btn_down.visible = (_figureSlots.Count > _visibleItemsCount);
			_figuresContainer.btn_up.visible = (_figureSlots.Count > _visibleItemsCount);
		}

		public LumberjackBoadPanel content {
			get {
				return _figuresContainer;
			}
		}

		public void CreateFormFigures (LumberjackFiguresForm form)
		{
			foreach (FigureData figureData in form.data.figures) {
				CreateFigure (figureData);
			}
			UpdateVisibleSlots ();
		}

		/// <summary>
		/// The figure and its button are both added to the figures container. The slot stays hidden
		/// until UpdateVisibleSlots places it.
		/// </summary>
		void CreateFigure (FigureData figureData)
		{
			LumberjackFigure figure = new LumberjackFigure (figureData);
			_figuresContainer.AddChild (figure.content);
			figure.SetState (FigureState.FULL);
			McRotationButton rotationButton = new McRotationButton ();
			_figuresContainer.AddChild (rotationButton);
			FigureSlot slot = new FigureSlot (figure, rotationButton);
			slot.onFigureDroped += OnFigureDroped;
			_figureSlots.Add (slot);
		}

		/// <summary>
		/// A drop counts only if the figure has the same type as an outline, IsSame holds, and the
		/// two global centres are within POSITION_COMPARE_DELTA. Only the first matching outline not yet
		/// filled is filled.
		/// </summary>
		void OnFigureDroped (FigureSlot slot)
		{
			bool isValidMove = false;
			// Only outline figures of the dropped figure's type are candidates.
			LumberjackFigure[] figures = _currentForm.GetFiguresByType (slot.figure.data.type);
			foreach (LumberjackFigure formFigure in figures) {
				if (slot.figure.IsSame (formFigure) && formFigure.state != FigureState.FULL) {
					if ((slot.figure.content.GetGlobalBounds ().center - formFigure.content.GetGlobalBounds ().center).magnitude <= POSITION_COMPARE_DELTA) {
						formFigure.SetState (FigureState.FULL);
						_currentForm.UpdateState ();
						// The slot leaves the list before it is destroyed and the visible slots
						// are recomputed, so the next slot moves up into view.
						_figureSlots.Remove (slot);
						slot.Destroy ();
						UpdateVisibleSlots ();
						EventUtil.Dispatch (onFigurePlaced);
						MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.click);
						isValidMove = true;
						break;
					}
				}
			}
			// Any drop that fills no outline plays the fail sound.
			if (!isValidMove) {
				MonoSingleton<GameController>.Instance.sfxController.PlaySound (MonoSingleton<GameController>.Instance.sfxConfig.fuel_no);
			}
		}

		public void PlayBoardCompleteEffect (Action completeAction)
		{
			// Pulses the form: it scales to 1.2x, returns to its original scale, then waits one
			// more step of the same length before completeAction runs. With DURATION at 200, that
			// is three steps of 200.
			TweenExt.Tween (_currentForm, DURATION, DisplayObject.SCALE_XY, _currentForm.scaleXY * 1.2f, null)
				.Chain (DURATION, DisplayObject.SCALE_XY, _currentForm.scaleXY, null)
				.Chain (DURATION).OnComplete (completeAction);
		}

		public void CreateForm (FormData formData)
		{
			// The previous form's slots are destroyed first, so the list holds only this form's
			// figures.
			DestroyCurrentForm ();
			_currentForm = new LumberjackFiguresForm (formData);
			// Centres the form on the bg_position marker by adding half its local bounds size to
			// its position.
			_currentForm.position = _formContainer.bg_position.position + _formContainer.bg_position.GetLocalBounds ().size * (0.5f);
			_currentForm.onSolved += OnFormSolved;
			_formContainer.AddChild (_currentForm);
			CreateFormFigures (_currentForm);
			UpdateVisibleSlots ();
		}

		public void DestroyCurrentForm ()
		{
			if (_currentForm != null) {
				_currentForm.DetachFromParent ();
				_currentForm.onSolved -= OnFormSolved;
				foreach (FigureSlot slot in _figureSlots) {
					slot.Destroy ();
				}
				_figureSlots.Clear ();
			}
		}

		/// <summary>
		/// Locking and unlocking reach only the slots present at the call. Slots created later
		/// start active.
		/// </summary>
		public void LockSlots ()
		{
			foreach (FigureSlot slot in _figureSlots) {
				slot.active = false;
			}
		}

		public void UnlockSlots ()
		{
			foreach (FigureSlot slot in _figureSlots) {
				slot.active = true;
			}
		}

		/// <summary>
		/// Returns the front of the list, which is the first shown slot, or null when the list is
		/// empty.
		/// </summary>
		public FigureSlot GetTopSlot ()
		{
			if (_figureSlots.Count > 0)
				return _figureSlots [0];
			return null;
		}

		public LumberjackFigure GetFormFigureBySlot (FigureSlot slot)
		{
			// Returns the first outline of the same type whether or not it is already filled, or
			// null if the form has none.
			return _currentForm.GetFiguresByType (slot.figure.data.type).FirstOrDefault ();
		}
	}
}
