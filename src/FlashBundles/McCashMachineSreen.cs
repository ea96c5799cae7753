    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McCashMachineSreen : MovieClip {
            public McCashMachineSreen ()
                : base(WorkersBoardingBundle.McCashMachineSreen)
            {
            }
            
            public McCashMachineSreen (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[2];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcCashMachineSreenEl2);
                content [1] = new FlashSprite (WorkersBoardingBundle.mcCashMachineSreenEl1);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McCashMachineSreen))]
        [CanEditMultipleObjects]
        public class McCashMachineSreenInspector : MovieClipInspector {
        }
    }
#endif
