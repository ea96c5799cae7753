/*
 * Base for level tutorials: subclasses queue named action chains, GetNextChain makes the next one
 * current and StartChain begins it by name. Update forwards each frame to onUpdate subscribers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Engine.Tutorial;
using Flunity.Utils;

namespace Engine.Tutorial {

	public class LevelTutorialBase : MonoBehaviour {
		public event System.Action onUpdate;
		
		protected Queue<TutorialActionsChain> tutorChains = new Queue<TutorialActionsChain>();
		private TutorialActionsChain _currentChain;

		private void Update() {
			onUpdate.Dispatch();
		}

		public virtual void Init() {
			
		}
		
		public void StartChain(string name) {			
			if (_currentChain != null && !_currentChain.completed && _currentChain.name == name) {
				_currentChain.InvokeNextAction ();
			}
		}
		
		protected void GetNextChain() {
			
			if (_currentChain != null) {
				_currentChain.onComplete -= GetNextChain;
				_currentChain = null;
			}
			
			
			if (tutorChains.Count > 0) {
				_currentChain = tutorChains.Dequeue ();
				// Chains already completed, or whose name is saved as true in PlayerPrefsX, are
				// skipped by recursing to the following one.
				if (_currentChain.completed || PlayerPrefsX.GetBool(_currentChain.name)) {
					GetNextChain ();
					return;
				}
				
				if (_currentChain != null) {
					// When this chain completes, GetNextChain runs again and loads the next chain,
					// but it does not start it.
					_currentChain.onComplete += GetNextChain;
				}
			}
		}
	}
}
