    using UnityEngine;
    using Flunity;
    
    namespace FlashBundles {
        public class McCashMachine : MovieClip {
            public McTickeApear mcTickets;
            public EmptyObject coinStartPos;
            public McCashMachineSreen screen;
            public TextLabel txtSum;
            public EmptyObject coinPos4;
            public EmptyObject coinPos5;
            public EmptyObject coinPos1;
            public EmptyObject coinPos2;
            public EmptyObject coinPos3;
            public EmptyObject coinDropStart;
            public EmptyObject coinFinishPos;
            public TouchRect touchRect;
            
            public McCashMachine ()
                : base(WorkersBoardingBundle.McCashMachine)
            {
            }
            
            public McCashMachine (DisplayContainer parent)
                : this()
            {
                this.parent = parent;
            }
            
            protected override DisplayObject[] ConstructInstances ()
            {
                var content = new DisplayObject[15];
                content [0] = mcTickets = new McTickeApear() {name = "mcTickets"};
                content [1] = new FlashSprite (WorkersBoardingBundle.mcCashMachineEl1);
                content [2] = new FlashSprite (WorkersBoardingBundle.mcCashMachineEl2);
                content [3] = coinStartPos = new EmptyObject() {name = "coinStartPos", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [4] = new FlashSprite (WorkersBoardingBundle.mcCashMachineEl3);
                content [5] = screen = new McCashMachineSreen() {name = "screen"};
                content [6] = txtSum = new TextLabel("BlocHeavy", 80) {name = "txtSum", text = "12", textColor = new Color32(255, 255, 204, 255), hAlignment = HAlign.Center, size = new Vector2(200, 93), };
                content [7] = coinPos4 = new EmptyObject() {name = "coinPos4", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [8] = coinPos5 = new EmptyObject() {name = "coinPos5", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [9] = coinPos1 = new EmptyObject() {name = "coinPos1", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [10] = coinPos2 = new EmptyObject() {name = "coinPos2", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [11] = coinPos3 = new EmptyObject() {name = "coinPos3", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [12] = coinDropStart = new EmptyObject() {name = "coinDropStart", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [13] = coinFinishPos = new EmptyObject() {name = "coinFinishPos", size = new Vector2(21, 21), anchor = new Vector2(10, 10), };
                content [14] = touchRect = new TouchRect() {name = "touchRect", size = new Vector2(100, 100), anchor = new Vector2(0, 0), };
                return content;
            }
        }
    }
    
#if UNITY_EDITOR
    namespace FlashEditor {
        using UnityEditor;
        
        [CustomEditor(typeof(FlashBundles.McCashMachine))]
        [CanEditMultipleObjects]
        public class McCashMachineInspector : MovieClipInspector {
        }
    }
#endif
