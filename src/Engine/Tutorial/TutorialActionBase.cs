/*
 * Base for one tutorial step: subclasses do their work in Invoke and set completed to true, which
 * raises onComplete.
 */
using UnityEngine;
using Flunity.Utils;

namespace Engine.Tutorial
{
	public abstract class TutorialActionBase 
	{
		private bool _completed;

		public event System.Action onComplete;

		public abstract void Invoke ();

	    public int locationID = 1;

		public bool completed 
		{
			get { return _completed; }
			protected set 
			{
				_completed = value;
				if (_completed)
                {
					Flunity.Utils.EventUtil.Dispatch(onComplete);
				}
			}
		}
	}
}
