    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McCashMachineBg : MovieClip {
            public McCashMachineBg ()
                : base(WorkersBoardingBundle.McCashMachineBg)
            {
            }
            
            public McCashMachineBg (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[1];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcCashMachineBgEl1);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McCashMachineBg))]
        [CanEditMultipleObjects]
        public class McCashMachineBgInspector : MovieClipInspector {
        }
    }
#endif
