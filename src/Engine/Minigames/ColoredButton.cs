/*
 * Button that shows its states by tinting its clip, and passes touch events on to ButtonBase's
 * handlers only while it is active.
 */
using Flunity;
using Flunity.UserInterface.Controls;
using UnityEngine;

namespace Engine.Minigames
{
    public class ColoredButton: ButtonBase
    {
        private DisplayObject _content;

        /// <summary>
        /// Multiplier used both for the pressed tint and for the disabled fade.
        /// </summary>
        public float tintIntensivity = 0.8f;

        public ColoredButton(DisplayContainer content)
            :base(content)
        {
            _content = content;
            SetActivatedState();

            var touchListener = new TouchListener(_content);
            touchListener.Released += OnReleased;
            touchListener.Pressed += OnPressed;
            touchListener.Canceled += OnTouchCancel;
        }

        protected override void SetPressedState()
        {
            // Darkens the current colour: pressing a white button with 0.8 gives grey (0.8, 0.8,
            // 0.8), and the three-argument Color sets alpha to 1.
            _content.color = new Color(_content.color.r * tintIntensivity, _content.color.g * tintIntensivity, _content.color.b * tintIntensivity);

        }

        protected override void SetReleasedState()
        {
            _content.color = Color.white;
        }

        protected override void SetActivatedState()
        {
            _content.color = Color.white;
        }

        protected override void SetDeactivatedState()
        {
            // Fades rather than darkens: alpha 1 becomes 0.8 and the colour is kept.
            _content.color = new Color(_content.color.r, _content.color.g, _content.color.b, _content.color.a * tintIntensivity);
        }

        private void OnPressed(TouchListener obj)
        {
            // An inactive button gets no press, release or leave calls.
            if (active)
            {
                OnButtonPress();
            }
        }

        private void OnReleased(TouchListener obj)
        {
            if (active)
            {
                OnButtonRelease();
            }
        }

        private void OnTouchCancel(TouchListener obj)
        {
            if (active)
            {
                OnButtonLeave();
            }
        }
    }
}
