    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McTicketScreenContent : MovieClip {
            public McTicketIcon ticketIcon;
            public TextLabel txtPrice;
            
            public McTicketScreenContent ()
                : base(WorkersBoardingBundle.McTicketScreenContent)
            {
            }
            
            public McTicketScreenContent (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[4];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcElBoard);
                content [1] = new FlashSprite (WorkersBoardingBundle.mcElBoard);
                content [2] = ticketIcon = new McTicketIcon() {name = "ticketIcon"};
                content [3] = txtPrice = new TextLabel("DR Galushki Hole", 180) {name = "txtPrice", text = "10", textColor = new Color32(236, 230, 218, 255), hAlignment = HAlign.Left, size = new Vector2(172, 166), };
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McTicketScreenContent))]
        [CanEditMultipleObjects]
        public class McTicketScreenContentInspector : MovieClipInspector {
        }
    }
#endif
