/*
 * An instant tutorial step that turns map zooming off (takeControl true, the default) or back on
 * (false), then completes at once.
 */
using UnityEngine;
using Engine.Abstract;

namespace Engine.Tutorial
{
	public class ZoomTakeReturnControl:TutorialActionBase
	{
		private bool _takeControl;
		private MapScrollAndZoom _scrollZoomController;
		
		public ZoomTakeReturnControl(MapScrollAndZoom scrollZoomController, bool takeControl = true)
		{
			_takeControl = takeControl;
			_scrollZoomController = scrollZoomController;
		}
		
		public override void Invoke ()
		{
			_scrollZoomController.SetZoomEnabled(!_takeControl);			
			completed = true;
		}
	}
}
