/*
 * Base class for car input sources, which subclasses override to report a steering vector. Its
 * defaults report not initialised and a zero delta, and subclasses alone can set the active flag.
 */
using UnityEngine;

namespace Engine.Car
{
    public class CarInputControllerBase : MonoBehaviour
    {
        private bool _active = false;

        public bool active
        {
            get { return _active;}
            protected set { _active = value; }
        }

        public virtual bool Inited()
        {
            return false;
        }

        public virtual void Init()
        {
            
        }

        public virtual void ReleaseControl()
        {
            
        }

        public virtual Vector2 GetInputDelta()
        {
            return new Vector2();
        }
        
        public void SetEnabled(bool value)
        {
            enabled = value;
        }
        
        /// <summary>
        /// This overload takes no argument and returns the component's current enabled state.
        /// </summary>
        public bool SetEnabled()
        {
            return enabled;
        }
    }
}
