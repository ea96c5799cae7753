/*
 * Displays the ticket price and flashes a fail or success frame on the price screen. Each frame
 * shows for 1000 ms before the default frame returns. BoardingWorkersMinigameController calls
 * ApplyPrice once at set-up and the animations after each payment.
 */
using FlashBundles;
using Flunity;

namespace Engine.Minigames
{
    public class TicketCostScreenController
    {
        private const int DEFAULT_TICKET_ICON_FRAME = 0;
        private const int FAIL_TICKET_ICON_FRAME    = 1;
        private const int SUCCESS_TICKET_ICON_FRAME = 2;

        private McTicketScreen _content;
        private readonly float _scaleFrom;

        public TicketCostScreenController(McTicketScreen content)
        {
            _content     = content;
            _scaleFrom   = _content.scaleXY;
        }

        public void ApplyPrice(int price)
        {
            _content.txtPrice.text = price.ToString();
        }

        public void PlayFailAnim()
        {
            _content.currentFrame = FAIL_TICKET_ICON_FRAME;
            // A tween with only a duration serves as a 1000 ms timer before the default frame is
            // restored.
            _content.Tween(1000).OnComplete(() =>
            {
                _content.currentFrame = DEFAULT_TICKET_ICON_FRAME;
            });

        }

        public void PlaySuccessAnim()
        {
            _content.currentFrame = SUCCESS_TICKET_ICON_FRAME;
            _content.Tween(1000).OnComplete(() =>
            {
                _content.currentFrame = DEFAULT_TICKET_ICON_FRAME;
            });

        }

        private void PlayStateChangedAnimation()
        {
            _content.RemoveAllTweens();
            const int animationLenght = 200;
            float toScale = _scaleFrom * 1.15f;
            _content.Tween(animationLenght, DisplayObject.SCALE_XY, toScale)
                .Chain(animationLenght, DisplayObject.SCALE_XY, _scaleFrom);
        }
    }
}
