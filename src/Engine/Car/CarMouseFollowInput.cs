/*
 * Lets the player steer a car by pressing on it and dragging. A press that hits a car-tagged
 * object while the cursor is not over UI sets the car active. Releasing the button starts a
 * coroutine that clears the flag at the end of the frame. While the car is active and the cursor
 * is far enough away, the delta is the iso-space vector from the car to the cursor. Init must run
 * first, because GetInputDelta returns zero until all three references are set.
 */
using System.Collections;
using IsoTools;
using UnityEngine;

namespace Engine.Car
{
    [RequireComponent(typeof(CarController))]
    [RequireComponent(typeof(IsoBoxCollider))]
    public class CarMouseFollowInput : CarInputControllerBase
    {
        public float sensitivity;

        private CarController _car;
        private IsoWorld _isoWorld;
        private IsoBoxCollider _isoboxCollider;

        /// <summary>
        /// Guards against starting a second release coroutine while one is already waiting.
        /// </summary>
        private bool releaseCoroutineStarted = false;

        public override bool Inited()
        {
            return _car != null && _isoWorld != null && _isoboxCollider != null;
        }

        public override void Init()
        {
            if (_car == null)
            {
                _car = GetComponent<CarController>();
            }

            if (_isoWorld == null)
            {
                // This depends on _car being assigned above, so the order of these blocks matters.
                _isoWorld = _car.IsoObject.isoWorld;
            }

            if (_isoboxCollider == null)
            {
                _isoboxCollider = GetComponent<IsoBoxCollider>();
            }
        }

        private void OnDisable()
        {
            active = false;
        }

        private void Update()
        {
            // A press counts only when the car is not already active and the cursor is not over a
            // UI element, so clicks on UI never grab the car.
            if (Input.GetMouseButtonDown(0) && !active && !Engine.Abstract.MonoSingleton<GameController>.Instance.location.IsUIObjectHoveredByCursor())
            {
                var carHit = Engine.Abstract.MonoSingleton<GameController>.Instance.location.MouseToWorldRaycast(StringEnum.GetStringValue(LayersAndTags.TAGS.CAR));
                if (carHit)
                {
                    active = true;

                    if (releaseCoroutineStarted)
                    {
                        StopCoroutine(ReleaseControll());
                        releaseCoroutineStarted = false;
                    }
                }
            }
            else if (!Input.GetMouseButton(0) && active && !releaseCoroutineStarted)
            {
                // Once started, the release branch is skipped on later frames by the flag, until
                // the coroutine finishes or a new press resets it.
                StartCoroutine(ReleaseControll());
            }
        }

        private IEnumerator ReleaseControll()
        {
            releaseCoroutineStarted = true;
            // Deactivation waits for the end of the frame, so other scripts that read the input
            // later in this frame still see the car as active.
            yield return new WaitForEndOfFrame();
            active = false;
            releaseCoroutineStarted = false;
        }

        public override Vector2 GetInputDelta()
        {
            var res = Vector2.zero;

            if (Inited() && active)
            {
                var isoMousePosition = _isoWorld.ScreenToIso(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                var delta = (isoMousePosition - _car.position);
                
                // The sensitivity value acts as a dead zone. With a sensitivity of 0.5, a cursor
                // 0.3 iso units from the car yields zero, while one 2 units away yields the full
                // unnormalised delta.
                if ((_car.position - isoMousePosition).magnitude >= sensitivity)
                    res = delta;
           
            }

            return res;
        }

        public override void ReleaseControl()
        {
            active = false;
        }
    }
}
