    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McBg : MovieClip {
            public McBg ()
                : base(WorkersBoardingBundle.McBg)
            {
            }
            
            public McBg (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[26];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [1] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [2] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [3] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [4] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [5] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [6] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [7] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [8] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [9] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [10] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [11] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [12] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [13] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [14] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [15] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [16] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [17] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [18] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [19] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [20] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [21] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [22] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [23] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [24] = new FlashSprite (WorkersBoardingBundle.mcBgElement);
                content [25] = new FlashSprite (WorkersBoardingBundle.mcBgEl1);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McBg))]
        [CanEditMultipleObjects]
        public class McBgInspector : MovieClipInspector {
        }
    }
#endif
