/*
 * Shows the current worker's coins at five pocket placeholders taken in random order, and keeps
 * track of which placeholders are free. Coins are created in the pocket's parent, so a coin's
 * position is the pocket position plus its placeholder offset. A coin's drag-stop is forwarded
 * through onDrop. A coin reported as consumed is destroyed and its placeholder freed.
 */
using FlashBundles;
using Flunity;
using Flunity.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Engine.Minigames
{
    public class PocketController
    {
        private McWorkerPocket _content;

        private List<WorkerCoin> _coins = new List<WorkerCoin>();
        private Vector2[]        _coinsPositions;
        /// <summary>
        /// Offsets, relative to the pocket, of the placeholders that hold no coin; CreateCoin takes
        /// one out and DestroyCoin puts it back.
        /// </summary>
        private List<Vector2>    _emptyCoinsPositions;

        public PocketController(McWorkerPocket content)
        {
            _content = content;
            _coinsPositions = new[] { _content.coinPlaceholder1.position, _content.coinPlaceholder2.position, _content.coinPlaceholder3.position, _content.coinPlaceholder4.position, _content.coinPlaceholder5.position };
            _coinsPositions.Shuffle();
            _emptyCoinsPositions = new List<Vector2>(_coinsPositions);
        }

        public event Action<WorkerCoin> onDrop;

        private void OnCoinDrop(WorkerCoin coin)
        {
            onDrop.Dispatch(coin);
        }

        public void CreatePassangerCoins(BoardingWorkerController passanger)
        {
            // Replaces the list without destroying the old coins, so callers clear the pocket
            // first, as UpdatePocket does.
            _coins = new List<WorkerCoin>();
            for (var i = 0; i < passanger.data.coins.Count; i++)
            {
                CreateCoin(passanger.data.coins[i]);
            }
        }

        public void CreateCoin(Data.Passangers.WorkerPassangerCoins coinType)
        {
            // Also used for single coins flown back from the cash machine.
            var coin                   = new WorkerCoin(_content.parent, coinType);
            var emptyPos               = _emptyCoinsPositions.PickRandom();
            _emptyCoinsPositions.Remove(emptyPos);
            coin.SetDefaultPosition(_content.position + emptyPos);
            coin.onDrop                += OnCoinDrop;
            coin.onConsume             += OnCoinConsume;
            _coins.Add(coin);
        }

        public void DestroyAllCoins()
        {
            // Loops over a copy because DestroyCoin removes items from _coins.
            foreach (var coin in _coins.ToArray())
            {
                DestroyCoin(coin);
            }
        }

        private void DestroyCoin(WorkerCoin coin)
        {
            // A second destroy of the same coin, such as one already consumed, does nothing.
            if (_coins.Contains(coin))
            {
                _coins.Remove(coin);
                coin.onDrop         -= OnCoinDrop;
                coin.onConsume      -= OnCoinConsume;
                coin.Destroy();
                // Subtracting the pocket position turns the coin's home back into the placeholder
                // offset kept in the free list.
                _emptyCoinsPositions.Add(coin.defaultPos - _content.position);
            }
        }

        private void OnCoinConsume(WorkerCoin coin)
        {
            DestroyCoin(coin);
        }

        public void LockCoins()
        {
            foreach (var coin in _coins)
            {
                coin.dragTarget.active = false;
            }
        }

        public WorkerCoin GetCoinByType(Data.Passangers.WorkerPassangerCoins type)
        {
            // Returns null when no coin of that type is held.
            return _coins.Where(it => it.coinType == type).FirstOrDefault();
        }

        public McWorkerPocket content { get { return _content; } }
    }
}
