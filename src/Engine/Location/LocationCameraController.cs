/*
 * Gives the location camera to one registered handler at a time, chosen by priority, and drives
 * that handler's UpdateCamera every frame while it holds control.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Engine.Location {
	public class LocationCameraController : MonoBehaviour 
	{
		public Camera locationCamera;
		private List<CameraHandlerBase> handlers = new List<CameraHandlerBase>();
		CameraHandlerBase _currentHandler;

		public void RegisterHandler(CameraHandlerBase handler)
		{
			// The handler receives the camera before it can request control.
			handler.Init(locationCamera);
			handlers.Add(handler);
			handler.onControlNeeded += TrySetHandler;
			handler.onControlReleased += OnHendlerControlReleased;
		}

		public void UnregisterHandler(CameraHandlerBase handler)
		{
			if (handlers.Contains(handler))
			{
			    handlers.Remove(handler);
				handler.onControlNeeded -= TrySetHandler;
				// Releasing raises onControlReleased, which is still subscribed, so
				// _currentHandler is cleared.
				if (_currentHandler == handler)
				{
					handler.ReleaseControl();
				}
            }
		}

		private void TrySetHandler(CameraHandlerBase handler)
		{
			if (_currentHandler != null)
			{
				// Only a strictly higher priority takes over; an equal or lower one is ignored
				// while another handler holds control.
				if (_currentHandler.priority < handler.priority)
				{
					_currentHandler.ReleaseControl();
					_currentHandler = handler;
					_currentHandler.PickControl();
				}
			}
			else
			{
				_currentHandler = handler;
				_currentHandler.PickControl();
			}
		}

		private void OnHendlerControlReleased(CameraHandlerBase handler)
		{
            if (_currentHandler == handler)
            {
                _currentHandler = null;
            }
		}

		void Update()
		{
			// The handler can release control inside UpdateCamera, which clears _currentHandler
			// for the next frame.
			if(_currentHandler != null && _currentHandler.controlGiven)
				_currentHandler.UpdateCamera();
		}
	}
}
