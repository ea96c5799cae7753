/*
 * Panel for one DeliveryLocationTask. Init picks the icon for the passenger type and sizes both
 * passenger panels to the delivery count. It then rotates the arrows and fills in the waiting and
 * delivered counts. Refresh is ignored before Init; after that it updates the counts, marks the
 * update as seen, calls the task's OnStatusUpdate and feeds the completion flags to the animator.
 */
using System;
using System.Collections.Generic;
using Data.Passangers;
using Engine.Abstract;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.UI;

public class TaskPanelController : MonoBehaviour
{
		public event Action completeShowed;
	
		public PassangerVisualisationPanel deleveredPassangers;
		public PassangerVisualisationPanel waitingPassangers;

		public Image taskIcon;
		public Sprite schoolIcon;
		public Sprite plantIcon;
		public Sprite sawmillIcon;


		/// <summary>
		/// Static, so all panels share it; each Init rebuilds it from that panel's sprites before
		/// reading it.
		/// </summary>
		private static Dictionary <PassangerType, Sprite> taskIcons;

		private DeliveryLocationTask _task;
		private Animator _animator;
		 
		private bool _completeNeedToShow;

		public TaskArrowController fromArrow;
		public TaskArrowController toArrow;

		/// <summary>
		/// Keyed by 1 to 3, each value holding that many rotations; the from and to tables list UP
		/// and DOWN in opposite order.
		/// </summary>
		public static Dictionary <int, ArrowRotation []> fromArrowDirections = new Dictionary <int, ArrowRotation[]>
		{
				{1, new []{ArrowRotation.FORWARD}},
				{2, new []{ArrowRotation.DOWN, ArrowRotation.UP}},
				{3, new []{ArrowRotation.DOWN, ArrowRotation.FORWARD, ArrowRotation.UP}},
		};

		public static Dictionary <int, ArrowRotation []> toArrowDirections = new Dictionary <int, ArrowRotation[]>
		{
				{1, new []{ArrowRotation.FORWARD}},
				{2, new []{ArrowRotation.UP, ArrowRotation.DOWN}},
				{3, new []{ArrowRotation.UP, ArrowRotation.FORWARD, ArrowRotation.DOWN}},
		};

		private bool _inited;

		public void Init(DeliveryLocationTask task, ArrowRotation fromRotation, ArrowRotation toRotation)
		{
				taskIcons = new Dictionary<PassangerType, Sprite>
		{
						{PassangerType.PUPIL, schoolIcon},
						{PassangerType.WORKER, plantIcon},
						{PassangerType.LUMBERJACK, sawmillIcon}
				};
				
				_task = task;
		
				// The dictionary indexer throws for any passenger type outside the three mapped
				// ones.
				taskIcon.sprite = taskIcons [_task.passangerType];
				taskIcon.SetNativeSize();
				_animator = GetComponent<Animator>();
				// Both panels use deliverCount as their slot capacity.
				deleveredPassangers.Init(_task.deliverCount, _task.passangerType);
				waitingPassangers.Init(_task.deliverCount, _task.passangerType);

				fromArrow.Rotate(fromRotation);
				toArrow.Rotate(toRotation);

				// Set before the counts are assigned; Refresh returns early until this is true.
				_inited = true;

				waitingPassangers.passangersCount = _task.waitingCount;
				deleveredPassangers.passangersCount = _task.deliveredCount;

		}

		public void Refresh()
		{
				if (!_inited)
				{
						return;
				}

				waitingPassangers.passangersCount = _task.waitingCount;
				deleveredPassangers.passangersCount = _task.deliveredCount;
			
				_task.updateShowed = true;
				_task.OnStatusUpdate();
				_animator.SetBool("complete", _task.completed);
				_animator.SetBool("completeShowed", _task.completeShowed);
		}

		public DeliveryLocationTask task
		{
				get {
						return _task;
				}
		}

		private void OnEnable()
		{
		}

		public void PlayCompleteAnimSound()
		{
				MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.task_ready);
		}

		public void OnCompleteAnimPlayed()
		{
				// Marks completion as shown so later Refresh calls pass completeShowed true to the
				// animator; then it raises completeShowed.
				_task.completeShowed = true;
				EventUtil.Dispatch(completeShowed);
		}

		public void PlayResultAnim()
		{
				_animator.SetTrigger("showResult");
		}
	
}
