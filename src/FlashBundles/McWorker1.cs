    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McWorker1 : MovieClip {
            public FlashSprite char1;
            
            public McWorker1 ()
                : base(WorkersBoardingBundle.McWorker1)
            {
            }
            
            public McWorker1 (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[4];
                content [0] = char1 = new FlashSprite (WorkersBoardingBundle.mcWorkerBody) {name = "char1"};
                content [1] = new FlashSprite (WorkersBoardingBundle.mcWorkerEye);
                content [2] = new FlashSprite (WorkersBoardingBundle.mcWorkerEye);
                content [3] = new FlashSprite (WorkersBoardingBundle.mcBoxWorker);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McWorker1))]
        [CanEditMultipleObjects]
        public class McWorker1Inspector : MovieClipInspector {
        }
    }
#endif
