    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McWorkersBoardingScene : MovieClip {
            public McBg mcBg;
            public FlashSprite mcCasaBg;
            public FlashSprite uiBg;
            public McWorkerPocket mcPoket;
            public McCashMachine mcCashMachine;
            public McTicketScreen mcScreen;
            public TextField tutorText;
            
            public McWorkersBoardingScene ()
                : base(WorkersBoardingBundle.McWorkersBoardingScene)
            {
            }
            
            public McWorkersBoardingScene (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[9];
                content [0] = mcBg = new McBg() {name = "mcBg"};
                content [1] = new FlashSprite (WorkersBoardingBundle.mcWindowBus);
                content [2] = new FlashSprite (WorkersBoardingBundle.mcWindowBus);
                content [3] = mcCasaBg = new FlashSprite (WorkersBoardingBundle.mcCashMachineBgEl1) {name = "mcCasaBg"};
                content [4] = uiBg = new FlashSprite (WorkersBoardingBundle.mcCharBg) {name = "uiBg"};
                content [5] = mcPoket = new McWorkerPocket() {name = "mcPoket"};
                content [6] = mcCashMachine = new McCashMachine() {name = "mcCashMachine"};
                content [7] = mcScreen = new McTicketScreen() {name = "mcScreen"};
                content [8] = tutorText = new TextField("BlocHeavy", 80) {name = "tutorText", text = "Place pupils on chairs based on colours\n", textColor = new Color32(51, 62, 67, 255), hAlignment = HAlign.Center, size = new Vector2(721, 416), };
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McWorkersBoardingScene))]
        [CanEditMultipleObjects]
        public class McWorkersBoardingSceneInspector : MovieClipInspector {
        }
    }
#endif
