    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McCoins : MovieClip {
            public TouchRect touchRect;
            
            public McCoins ()
                : base(WorkersBoardingBundle.McCoins)
            {
            }
            
            public McCoins (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[5];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcCoin5L);
                content [1] = touchRect = new TouchRect() {name = "touchRect", size = new Vector2(100, 100), anchor = new Vector2(0, 0), };
                content [2] = new FlashSprite (WorkersBoardingBundle.mcCoin3L);
                content [3] = new FlashSprite (WorkersBoardingBundle.mcCoin2L);
                content [4] = new FlashSprite (WorkersBoardingBundle.mcCoin1L);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McCoins))]
        [CanEditMultipleObjects]
        public class McCoinsInspector : MovieClipInspector {
        }
    }
#endif
