    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McTicketScreen : MovieClip {
            public TextLabel txtPrice;
            
            public McTicketScreen ()
                : base(WorkersBoardingBundle.McTicketScreen)
            {
            }
            
            public McTicketScreen (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[8];
                content [0] = new FlashSprite (WorkersBoardingBundle.mcBgScoreBoard);
                content [1] = new FlashSprite (WorkersBoardingBundle.mcBgScoreBoard);
                content [2] = new FlashSprite (WorkersBoardingBundle.mcElCoin);
                content [3] = new FlashSprite (WorkersBoardingBundle.mcElBoard);
                content [4] = new FlashSprite (WorkersBoardingBundle.mcElBoard);
                content [5] = new FlashSprite (WorkersBoardingBundle.mcIconTicket);
                content [6] = txtPrice = new TextLabel("BlocHeavy", 110) {name = "txtPrice", text = "99", textColor = new Color32(236, 230, 218, 255), hAlignment = HAlign.Center, size = new Vector2(198, 126), };
                content [7] = new FlashSprite (WorkersBoardingBundle.mcSreenStateMask);
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McTicketScreen))]
        [CanEditMultipleObjects]
        public class McTicketScreenInspector : MovieClipInspector {
        }
    }
#endif
