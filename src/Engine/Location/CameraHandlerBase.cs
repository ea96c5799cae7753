/*
 * Base for camera handlers that compete for one camera. A handler asks for control through
 * onControlNeeded, is granted it through PickControl, and gives it up in UpdateCamera when
 * ControlNeeded returns false.
 */
using Flunity.Utils;
using System;
using UnityEngine;

namespace Engine.Location
{
    public class CameraHandlerBase
    {
        internal Camera camera;
        public HandlerPriority priority;

        private bool _controlGiven = false;

        public event Action<CameraHandlerBase> onControlNeeded;
        public event Action<CameraHandlerBase> onControlPicked;
        public event Action<CameraHandlerBase> onControlReleased;
        public bool controlGiven
        {
            get { return _controlGiven; }
        }

        public virtual void Init(Camera cam)
        {
			camera = cam;
		}

        public virtual void UpdateCamera()
        {
            if (!ControlNeeded())
            {
                ReleaseControl();
            }
        }

        public void PickControl()
        {
            // The flag is set before the hook and the event, so listeners already see controlGiven
            // as true.
            _controlGiven = true;
            OnControlPicked();
            onControlPicked.Dispatch(this);
        }

        public void ReleaseControl()
        {
            _controlGiven = false;
            OnControlReleased();
            // Listeners such as the controller clear their current handler on this event.
            onControlReleased.Dispatch(this);
        }

		public void TryGetControl()
        {
			// Only raises the request; whether control is granted is decided by the listener.
			if (ControlNeeded()) onControlNeeded.Dispatch(this);
		}

		internal virtual void OnControlPicked()
	    {
		}
		
		internal virtual void OnControlReleased()
		{
		}


		public virtual bool ControlNeeded()
		{
		    return true;
		}
    }
}
