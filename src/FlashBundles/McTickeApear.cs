    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McTickeApear : MovieClip {
            public McTickeApear ()
                : base(WorkersBoardingBundle.McTickeApear)
            {
            }
            
            public McTickeApear (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[2];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcTicket);
                content [1] = new FlashSprite (WorkersBoardingBundle.mcTicket);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McTickeApear))]
        [CanEditMultipleObjects]
        public class McTickeApearInspector : MovieClipInspector {
        }
    }
#endif
