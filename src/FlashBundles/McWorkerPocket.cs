    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McWorkerPocket : MovieClip {
            public EmptyObject coinPlaceholder5;
            public EmptyObject coinPlaceholder3;
            public EmptyObject coinPlaceholder4;
            public EmptyObject coinPlaceholder2;
            public EmptyObject coinPlaceholder1;
            public EmptyObject char1Pos;
            public EmptyObject char2Pos;
            public EmptyObject coinReturnPoint;
            
            public McWorkerPocket ()
                : base(WorkersBoardingBundle.McWorkerPocket)
            {
            }
            
            public McWorkerPocket (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[10];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcBgMoneyBoard);
                content [1] = new FlashSprite (WorkersBoardingBundle.mcBgMoneyBoard);
                content [2] = coinPlaceholder5 = new EmptyObject() {name = "coinPlaceholder5", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [3] = coinPlaceholder3 = new EmptyObject() {name = "coinPlaceholder3", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [4] = coinPlaceholder4 = new EmptyObject() {name = "coinPlaceholder4", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [5] = coinPlaceholder2 = new EmptyObject() {name = "coinPlaceholder2", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [6] = coinPlaceholder1 = new EmptyObject() {name = "coinPlaceholder1", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [7] = char1Pos = new EmptyObject() {name = "char1Pos", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [8] = char2Pos = new EmptyObject() {name = "char2Pos", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [9] = coinReturnPoint = new EmptyObject() {name = "coinReturnPoint", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McWorkerPocket))]
        [CanEditMultipleObjects]
        public class McWorkerPocketInspector : MovieClipInspector {
        }
    }
#endif
