/*
 * A tutorial step that shows a hint at an anchor and waits for the location's zoom-out event, then
 * removes the hint, unsubscribes and completes.
 */
using UnityEngine;
using Engine.Abstract;

namespace Engine.Tutorial
{
	public class ZoomOutAction:TutorialActionBase
	{		
		private GameObject _tutorialPref;
		private Transform _anchor;
		private GameObject _tutorClip;

		public ZoomOutAction(GameObject tutorialPref,  Transform anchor)
		{
			_tutorialPref = tutorialPref;
			_anchor = anchor;
		}
		
		public override void Invoke ()
		{
			GameController.Instance.location.onZoomOut +=OnZoomOutComplete;
			// The hint is parented to the anchor and snapped to its world position and rotation,
			// with unit local scale.
			_tutorClip = GameObject.Instantiate(_tutorialPref, _anchor.transform, false);
			
			_tutorClip.transform.position = _anchor.position;
			_tutorClip.transform.rotation = _anchor.rotation;
			_tutorClip.transform.localScale = Vector3.one;
		}
		
		void OnZoomOutComplete ()
		{
			GameObject.Destroy(_tutorClip);
			GameController.Instance.location.onZoomOut -=OnZoomOutComplete;
			completed = true;
		}
	}
}
