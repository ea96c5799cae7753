    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McWorkers : MovieClip {
            public TouchRect touchRect;
            public McWorker1 char1;
            public McWorker2 char2;
            
            public McWorkers ()
                : base(WorkersBoardingBundle.McWorkers)
            {
            }
            
            public McWorkers (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[3];
                content [0] = touchRect = new TouchRect() {name = "touchRect", size = new Vector2(100, 100), anchor = new Vector2(0, 0), };
                content [1] = char1 = new McWorker1() {name = "char1"};
                content [2] = char2 = new McWorker2() {name = "char2"};
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McWorkers))]
        [CanEditMultipleObjects]
        public class McWorkersInspector : MovieClipInspector {
        }
    }
#endif
