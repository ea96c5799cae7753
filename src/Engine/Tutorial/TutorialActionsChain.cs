/*
 * Runs queued tutorial steps one at a time: each step is dequeued, subscribed and invoked, and its
 * completion starts the next. When the queue is empty, the chain saves its name as a true flag in
 * player prefs and raises onComplete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Flunity.Utils;

namespace Engine.Tutorial
{
	public class TutorialActionsChain 
	{
		public Queue<TutorialActionBase> actions = new Queue<TutorialActionBase>();
		
		private string _name;
		private TutorialActionBase _currentAction;
		
		public event System.Action onComplete;
		
		public TutorialActionsChain(string name)
		{
			_name = name;
		}
		
		public void InvokeNextAction()
		{
			if (_currentAction != null)
			{
				// Unhooks the previous step so a later completion of it can't advance the chain
				// again.
				_currentAction.onComplete -= OnCurrentActionComplete;
			}
			if (!completed)
			{
				_currentAction = actions.Dequeue();
				_currentAction.onComplete += OnCurrentActionComplete;
				_currentAction.Invoke();
			}
		}
		
		private void OnCurrentActionComplete()
		{
			if (completed)
            {                
                PlayerPrefsX.SetBool(name, true);
                EventUtil.Dispatch(onComplete);
			}
            else
            {
				InvokeNextAction();
			}			
		}
		
		public string name
		{
			get{ return _name; }
		}
	
		public bool completed
		{
			get { return actions.Count == 0; }
		}
	}
}
