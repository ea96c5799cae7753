    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McWorker2 : MovieClip {
            public McWorker2 ()
                : base(WorkersBoardingBundle.McWorker2)
            {
            }
            
            public McWorker2 (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[1];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcWorker2);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McWorker2))]
        [CanEditMultipleObjects]
        public class McWorker2Inspector : MovieClipInspector {
        }
    }
#endif
