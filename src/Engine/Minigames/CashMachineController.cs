/*
 * Collects coins dropped onto the cash machine and compares their sum with ticketPrice. A valid
 * drop consumes the pocket coin, animates a copy into the machine and adds it to one of five
 * shuffled slots. Each drop restarts a timer that runs CheckResult 1500 ms later. An overpayment
 * hands every coin back through onCoinsReturn, an exact sum raises onTicketBought, and both empty
 * the machine. The busy flag is only stored here; BoardingWorkersMinigameController reads it to
 * ignore drops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlashBundles;
using Flunity;
using Flunity.Utils;
using UnityEngine;

namespace Engine.Minigames
{
    public class CashMachineController
    {
        private const int DEFAULT_TICKET_ICON_FRAME = 0;
        private const int FAIL_TICKET_ICON_FRAME = 1;
        private const int SUCCESS_TICKET_ICON_FRAME = 2;

        private McCashMachine _content;

        /// <summary>
        /// Five slot positions, shuffled once and filled in that order: a new coin's slot index is
        /// the number of coins already held.
        /// </summary>
        private Vector2[] _coinsPositions;

        private FlashDropTarget _dropTarget;

        private bool _busy;

        public int ticketPrice;

        private List<WorkerCoinRenderer> _coinsRenderer = new List<WorkerCoinRenderer>();
        private List<WorkerCoin> _coins = new List<WorkerCoin>();

        public CashMachineController(McCashMachine content)
        {
            _content = content;
            _coinsPositions = new[] { _content.coinPos1.position, _content.coinPos2.position, _content.coinPos3.position, _content.coinPos4.position, _content.coinPos5.position };
            _coinsPositions.Shuffle();


            _dropTarget = new FlashDropTarget(_content);
            RefreshView();
        }

        public event Action<WorkerCoin[]> onCoinsReturn;

        public event Action onTicketBought;

        /// <summary>
        /// Clearing busy redraws the sum, which shows 0 once the coins have been emptied.
        /// </summary>
        public bool busy
        {
            get { return _busy; }
            set
            {
                _busy = value;
                if (!_busy)
                {
                    RefreshView();
                }
            }
        }

        public void OnCoinDroped(WorkerCoin coin)
        {
            // Drops that land outside the machine are ignored here.
            if (_dropTarget.IsValidDragTarget(coin.dragTarget))
            {
                const int speed = 1000;
                // Consume lets the pocket destroy its own coin and free that coin's placeholder.
                coin.Consume();
                GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.coin_drop);
                var dropCoin = new WorkerCoinRenderer(new McCoins(_content));
                dropCoin.coinType = coin.coinType;
                // Gives the falling coin the layer index of coinStartPos, so its depth matches
                // that marker.
                _content.SetChildIndex(dropCoin.content, _content.GetChildIndex(_content.coinStartPos));
                dropCoin.position = _content.coinStartPos.position;
                dropCoin.content.scaleXY = BoardingWorkersMinigameController.COINS_SCALE;
                dropCoin.content.Tween(speed, DisplayObject.POSITION, _content.coinFinishPos.position).OnComplete(() =>
                {
                    dropCoin.Destroy();
                    CreateCoin(coin);

                });

                // Cancelling the pending check on the machine clip means a run of quick drops is
                // judged once, 1500 ms after the latest drop.
                _content.RemoveAllTweens();
                _content.Tween(speed + 500).OnComplete(CheckResult);
            }
        }

        private void CreateCoin(WorkerCoin coin)
        {
            var newCoin = new WorkerCoinRenderer(new McCoins(_content));
            newCoin.position = _coinsPositions[_coinsRenderer.Count];
            newCoin.coinType = coin.coinType;
            newCoin.content.scaleXY = BoardingWorkersMinigameController.COINS_SCALE;
            _coinsRenderer.Add(newCoin);
            _coins.Add(coin);
            GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.coin_added);
            RefreshView();
        }

        private void RefreshView()
        {
            _content.txtSum.text = GetCoinsSum().ToString();
        }

        private void CheckResult()
        {
            // With ticketPrice 5 and coins worth 2 and 2, the sum of 4 only redraws. A third coin
            // worth 2 makes 6 and returns all three coins, while a coin worth 1 makes 5 and buys
            // the ticket.
            if (GetCoinsSum() > ticketPrice)
            {
                ReturnCoins();
            }
            else if (GetCoinsSum() == ticketPrice)
            {
                BuyTicket();
            }
            else
            {
                RefreshView();
            }
        }

        private int GetCoinsSum()
        {
            int sum = 0;
            foreach (var coin in _coins)
            {
                sum += coin.GetCoinValue();
            }

            return sum;
        }

        private void ReturnCoins()
        {
            GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.ticket_lost);
            // The listener gets an array copy, so it still holds the coins after DestroyCoins
            // replaces the lists.
            onCoinsReturn.Dispatch(_coins.ToArray());
            DestroyCoins();
        }

        private void BuyTicket()
        {
            GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.ticket_bought);
            onTicketBought.Dispatch();
            DestroyCoins();
        }

        private void DestroyCoins()
        {
            foreach (var renderer in _coinsRenderer)
            {
                renderer.Destroy();
            }
            _coins = new List<WorkerCoin>();
            _coinsRenderer = new List<WorkerCoinRenderer>();
        }

        public void PlayFailAnim()
        {
            // Shows the fail icon for 1000 ms, then restores the default icon.
            _content.screen.currentFrame = FAIL_TICKET_ICON_FRAME;
            _content.screen.Tween(1000).OnComplete(() =>
            {
                _content.screen.currentFrame = DEFAULT_TICKET_ICON_FRAME;
            });

        }

        public void PlaySuccessAnim()
        {
            _content.screen.currentFrame = SUCCESS_TICKET_ICON_FRAME;

            _content.screen.Tween(1000).OnComplete(() =>
            {
                _content.screen.currentFrame = DEFAULT_TICKET_ICON_FRAME;
            });

        }

        public FlashDropTarget dropTarget { get { return _dropTarget; } }
    }
}
