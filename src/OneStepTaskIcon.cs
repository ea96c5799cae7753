/*
 * Icon for one OneStepTask, looked up by taskType in the current location's data. With no matching
 * task the icon stays inactive, and Refresh and PlayResultAnim do nothing. Refresh marks the
 * task's update as seen, calls its OnStatusUpdate and copies its completion flags into animator
 * parameters.
 */
using System;
using Engine.Abstract;
using UnityEngine;
using Flunity.Utils;

public class OneStepTaskIcon : MonoBehaviour
{
		public OneStepTaskType taskType;
		public GameObject completeIcon;

		public event Action completeShowed;
	
		private OneStepTask _task;
		private Animator _animator;

		private void Awake()
		{
				_task = MonoSingleton<GameController>.Instance.location.data.GetOneStepTaskByType(taskType);
				_animator = GetComponent <Animator>();
				gameObject.SetActive(active);
		}

		public void Refresh()
		{
				this.gameObject.SetActive(active);
				if (active)
				{
						_task.updateShowed = true;
						_task.OnStatusUpdate();
						_animator.SetBool("complete", _task.completed);
						_animator.SetBool("completeShowed", _task.completeShowed);
				}	
		}

		public void PlayResultAnim()
		{
				if (active)
				{
						_animator.SetTrigger("showResult");		
				}
		}

		public OneStepTask task
		{
				get {
						return _task;
				}
		}

		public bool active
		{
				get { return !(_task == null); }
		}

		public void PlayCompleteAnimSound()
		{
				MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.task_ready);
		}

		/// <summary>
		/// Records the completion as shown, so later Refresh calls pass completeShowed true to the
		/// animator; then it raises completeShowed.
		/// </summary>
		public void OnCompleteAnimPlayed()
		{
				_task.completeShowed = true;
				EventUtil.Dispatch(completeShowed);
		}

		private void OnEnable()
		{
		}
	
}
