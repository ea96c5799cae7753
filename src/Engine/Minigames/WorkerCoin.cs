/*
 * A coin the player can drag out of the pocket. Starting a drag plays a click sound. Releasing it
 * raises onDrop, which PocketController forwards so the cash machine can test the drop. When the
 * machine accepts the coin, Consume raises onConsume and the pocket destroys it.
 */
using System;
using Data.Passangers;
using FlashBundles;
using Flunity.Utils;
using UnityEngine;

namespace Engine.Minigames
{
    public class WorkerCoin
    {
        private WorkerCoinRenderer _renderer;
        private WorkerPassangerCoins _coinType;
        private FlashDragTarget _dragTarget;

        public WorkerCoin(Flunity.DisplayContainer parent, WorkerPassangerCoins coinType)
        {
            var br = new McCoins(parent);
            // Same value as BoardingWorkersMinigameController.COINS_SCALE, so pocket coins and
            // machine coins are drawn at the same size.
            br.scaleXY = .75f;
            _renderer = new WorkerCoinRenderer(br);
            _coinType = coinType;
            _dragTarget = new FlashDragTarget(br);
            _dragTarget.onStarDraging += OnSartDraging;
            _dragTarget.onStopDraging += OnStopDraging;
            ApplyType(_coinType);
        }

        public event Action<WorkerCoin> onDrop;
        public event Action<WorkerCoin> onConsume;

        public WorkerPassangerCoins coinType
        {
            get { return _coinType; }
        }

        public FlashDragTarget dragTarget
        {
            get { return _dragTarget; }
        }

        public void ApplyType(WorkerPassangerCoins coinType)
        {
            _coinType = coinType;
            _renderer.coinType = _coinType;
        }

        public void Consume()
        {
            onConsume.Dispatch(this);
        }

        private void OnSartDraging(FlashDragTarget obj)
        {
            GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.click);
        }

        private void OnStopDraging(FlashDragTarget dragTarget)
        {
            onDrop.Dispatch(this);
        }

        public void SetDefaultPosition(Vector2 pos)
        {
            _renderer.position = pos;
            // The drag target keeps this as the coin's home, and PocketController reads it back
            // through defaultPos to free the placeholder.
            _dragTarget.defaultPos = pos;
        }
        
        public Vector2 defaultPos
        {
            get { return _dragTarget.defaultPos; }
        }

        public void Destroy()
        {
            _dragTarget.Destroy();
            _renderer.Destroy();
        }

        public int GetCoinValue()
        {
            // The value comes from WorkerPassanger's table for the coin type;
            // CashMachineController adds these values up to compare with the ticket price.
            return WorkerPassanger.GetCoinValue(_coinType);
        }
    }
}
