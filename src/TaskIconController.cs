/*
 * Shows update and complete badges for the current location's tasks. Both badges are recomputed
 * from whichever task last raised onStatusUpdate. Subscriptions made in Start are removed in
 * OnDestroy.
 */
using Engine.Abstract;
using System.Collections.Generic;
using UnityEngine;

public class TaskIconController : MonoBehaviour
{
		public GameObject taskUpdateNotificaton;
		public GameObject taskCompleteNotificaton;

		private bool _updateNotificatonVisible;
		private bool _completeNotificatonVisible;

		private List <LocationTask> _locationTasks;
	
		private void Start()
		{
				updateNotificatonVisible = false;
				completeNotificatonVisible = false;

				_locationTasks = MonoSingleton<GameController>.Instance.location.data.tasks;

				foreach (LocationTask task in _locationTasks)
				{
						task.onStatusUpdate += OnTaskStatusUpdate;
				}
		}

		private void OnDestroy()
		{
				foreach (LocationTask task in _locationTasks)
				{
						task.onStatusUpdate -= OnTaskStatusUpdate;
				}
		}

		private void OnTaskStatusUpdate(LocationTask task)
		{
				// Set before the complete flag so that a pending completion can then hide this
				// badge. Example: with updateShowed false, completed true and completeShowed
				// false, only the complete badge shows.
				updateNotificatonVisible = !task.updateShowed;
				completeNotificatonVisible = task.completed && !task.completeShowed;

		}

		public bool updateNotificatonVisible
		{
				get {
						return _updateNotificatonVisible;
				}
				set {
						_updateNotificatonVisible = value;
						taskUpdateNotificaton.SetActive(value);
				}
		}

		public bool completeNotificatonVisible
		{
				get {
						return _completeNotificatonVisible;
				}
				set {
						_completeNotificatonVisible = value;
						taskCompleteNotificaton.SetActive(_completeNotificatonVisible);
						// The complete badge takes precedence, so this setter never leaves both
						// badges visible together.
						if (_completeNotificatonVisible && _updateNotificatonVisible)
						{
								updateNotificatonVisible = false;
						}
				}
		}
}
