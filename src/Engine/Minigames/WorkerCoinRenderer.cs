/*
 * Wraps a coin clip and picks its frame from WorkerPassanger.COINS_FRAMES_MAP for the coin type.
 * The frame is set only when coinType is assigned, which every caller here does right after
 * construction.
 */
using Data.Passangers;
using FlashBundles;
using Flunity;
using UnityEngine;

namespace Engine.Minigames
{
    public class WorkerCoinRenderer
    {
        private Flunity.MovieClip _content;
        private WorkerPassangerCoins _coinType;

        public WorkerCoinRenderer(Flunity.MovieClip content)
        {
            _content = content;
        }

        public Flunity.MovieClip content { get { return _content; } }

        public void Destroy()
        {
            // Removes the clip from its parent; flying coin copies call this when their flight
            // ends.
            _content.DetachFromParent();
        }

        public void Refresh()
        {
            _content.currentFrame = WorkerPassanger.COINS_FRAMES_MAP[_coinType];
        }

        public WorkerPassangerCoins coinType
        {
            get { return _coinType; }
            set
            {
                _coinType = value;
                Refresh();
            }
        }

        public Vector2 position
        {
            get { return _content.position; }
            set { _content.position = value; }
        }

        public bool visible
        {
            get { return _content.visible; }
            set { _content.visible = value; }
        }
    }
}
