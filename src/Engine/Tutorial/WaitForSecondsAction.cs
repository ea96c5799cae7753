/*
 * A tutorial step that only waits: Invoke starts a coroutine on the given MonoBehaviour, and the
 * coroutine sets completed after the delay.
 */
using UnityEngine;
using System.Collections;

namespace Engine.Tutorial
{
	public class WaitForSecondsAction : TutorialActionBase
    {
        private float _seconds;
        private MonoBehaviour _courotineParrent;
        public WaitForSecondsAction(float seconds, MonoBehaviour courotineParrent)
        {
            _seconds = seconds;
			_courotineParrent = courotineParrent;
        }

		public override void Invoke()
        {
			// The coroutine runs on the host, so it stops if the host's GameObject is deactivated
			// or destroyed first.
			_courotineParrent.StartCoroutine(Delay());				
        }

		private IEnumerator Delay()
		{
			yield return new WaitForSeconds(_seconds);
			completed = true;
		}
    }
}
