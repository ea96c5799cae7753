    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McTicketIcon : MovieClip {
            public McTicketIcon ()
                : base(WorkersBoardingBundle.McTicketIcon)
            {
            }
            
            public McTicketIcon (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[1];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcIconTicket);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McTicketIcon))]
        [CanEditMultipleObjects]
        public class McTicketIconInspector : MovieClipInspector {
        }
    }
#endif
