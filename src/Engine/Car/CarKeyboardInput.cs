/*
 * Turns the standard keyboard axes into a steering vector.
 */
using UnityEngine;

namespace Engine.Car
{
    class CarKeyboardInput : CarInputControllerBase
    {
        public override Vector2 GetInputDelta()
        {
            var horizontal = Input.GetAxis("Horizontal");
            var vertical = Input.GetAxis("Vertical");
            // Any nonzero axis value is snapped to its sign, so analog ramp-up is dropped: 0.3
            // becomes 1, -0.02 becomes -1, and only exactly 0 stays 0.
            if (horizontal > 0) horizontal = 1;
            if (horizontal < 0) horizontal = -1;
            if (vertical > 0) vertical = 1;
            if (vertical < 0) vertical = -1;

            return new Vector2(horizontal, vertical);
        }
    }
}
