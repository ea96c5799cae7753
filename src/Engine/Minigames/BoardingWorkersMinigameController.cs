/*
 * Runs a minigame in which a queue of workers each buys a ticket by dragging coins from a pocket
 * into a cash machine. Awake hooks the screen's add event, which starts loading two resource
 * bundles, and OnResourceBundleLoaded passes on to the base class only once both report loaded.
 * InitScene builds the scene and wires its parts together. Pocket drops go to the cash machine. An
 * overpayment flies the coins back to the pocket. An exact payment plays the ticket animation,
 * boards the worker and fills the pocket with the next worker's coins. The cash machine's busy
 * flag is the shared state that blocks new drops while coins or tickets are animating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlashBundles;
using Flunity;

namespace Engine.Minigames
{
    public class BoardingWorkersMinigameController : BaseMinigameController
    {
        /// <summary>
        /// Scale for coin clips made outside the pocket, shared with CashMachineController for the
        /// coins it shows inside the machine.
        /// </summary>
        public const float COINS_SCALE = .75f;

        private WorkersBoardingMinigameData _data;
        private McWorkersBoardingScene _scene;

        private PocketController _pocket;
        private CashMachineController _cashMachine;
        private TicketCostScreenController _ticketCostScreen;

        /// <summary>
        /// The top of the stack is the worker standing in the first queue position; see
        /// CreateBoardingPassangers for the order.
        /// </summary>
        private Stack<BoardingWorkerController> _passengers;
        private BoardingWorkerController _currentWorkerToBoard;

        /// <summary>
        /// Both bundles raise Loaded into the same handler, so this flag lets the set-up continue
        /// only once.
        /// </summary>
        private bool _resourcesLoaded = false;

        public EPopupBoardingWorkers screen;
        public WorkersMinigameTutorial tutorial;

        public void Awake()
        {
            screen.onAdd += LoadResourceBundle;
        }

        protected override void LoadResourceBundle()
        {
            // Unsubscribed first so a later re-add of the screen does not load the bundles again.
            screen.onAdd -= LoadResourceBundle;
            WorkersBoardingBundle.instance.Loaded += OnResourceBundleLoaded;
            FontsBundle.instance.Loaded += OnResourceBundleLoaded;
            WorkersBoardingBundle.instance.Load();
            FontsBundle.instance.Load();
        }

        protected override void OnResourceBundleLoaded(ResourceBundle sender)
        {
            // Each bundle's Loaded calls this, and a call made while the other bundle is still
            // loading does nothing.
            if (WorkersBoardingBundle.instance.isLoaded && FontsBundle.instance.isLoaded && !_resourcesLoaded)
            {
                _resourcesLoaded = true;
                WorkersBoardingBundle.instance.Loaded -= OnResourceBundleLoaded;
                FontsBundle.instance.Loaded -= OnResourceBundleLoaded;
                base.OnResourceBundleLoaded(sender);
            }
        }

        public override void OnDestroy()
        {
            WorkersBoardingBundle.instance.Unload();
            // _pocket is set only in InitScene, so it is null if the scene was never built.
            if (_pocket != null)
            {
                _pocket.onDrop -= OnCoinFromPocketDroped;
            }
            base.OnDestroy();
        }

        protected override void InitScene()
        {
            base.InitScene();
            _scene = new McWorkersBoardingScene(sceneContainer);
            FitToResolution();
			// Data must be read before CreatePassangerPokets and the cash machine set-up, which
			// both use its ticket price.
			_data = screen.data;
            // Passengers need their coins before the pocket is filled for the first worker below.
            CreatePassangerPokets();
            _pocket = new PocketController(_scene.mcPoket);
            _pocket.onDrop += OnCoinFromPocketDroped;
            _cashMachine = new CashMachineController(_scene.mcCashMachine);
            _cashMachine.ticketPrice = _data.ticketPrice;
            _cashMachine.onCoinsReturn += OnCoinsReturnedFromCashMachine;
            _cashMachine.onTicketBought += OnTicketBought;
            _scene.mcCashMachine.mcTickets.PlayCompleted += OnTicketBoughtAnimationComplete;
            _ticketCostScreen = new TicketCostScreenController(_scene.mcScreen);
            _ticketCostScreen.ApplyPrice(_data.ticketPrice);
            // Needs _pocket, since worker clips are placed inside the pocket content using its
            // char1Pos and char2Pos markers.
            CreateBoardingPassangers();
            // The first worker must be popped before UpdatePocket and the tutorial, which both
            // read _currentWorkerToBoard.
            _currentWorkerToBoard = PopWorker();
            UpdatePocket();
            tutorial.passanger = _currentWorkerToBoard;
            // The tutorial points at the centre of the cash machine's drop area.
            tutorial.dropPos = _cashMachine.dropTarget.GlobalBoundsRect.center;
            tutorial.tutorContainer = sceneContainer;
            tutorial.pocket = _pocket;
            tutorial.text = _scene.tutorText;
            tutorial.Init();
            tutorial.OnMinigameStart();
            _scene.tutorText.visible = false;
        }

        private void CreatePassangerPokets()
        {
            foreach (var passanger in _data.bordingPassangers)
            {
                passanger.CreateCoins(_data.ticketPrice);
            }
        }

        private void OnCoinFromPocketDroped(WorkerCoin coin)
        {
            // While the machine is busy, a dropped coin is ignored and not consumed, so it stays
            // in the pocket.
            if (!_cashMachine.busy)
            {
                _cashMachine.OnCoinDroped(coin);
            }
        }

        private void OnCoinsReturnedFromCashMachine(WorkerCoin[] coins)
        {
            // Blocks drops until the last returned coin has landed back in the pocket.
            _cashMachine.busy = true;
            const int coinsFlyDelay = 600;
            const int coinsFlySpeed = 800;
            for (int i = 0; i < coins.Count(); i++)
            {
                var mc                  = new McCoins();
                _scene.AddChildBefore(_scene.mcCashMachine, mc);
                mc.scaleXY              = COINS_SCALE;
                mc.position             = _scene.mcCashMachine.position + _scene.mcCashMachine.coinDropStart.position;
                var returnCoin          = new WorkerCoinRenderer(mc);
                returnCoin.coinType     = coins[i].coinType;
                // Coin i waits 600 * i ms, then flies for 800 ms to the pocket's return point,
                // where a real pocket coin of the same type replaces the flying copy.
                mc.Tween(coinsFlyDelay * i).Chain(coinsFlySpeed, DisplayObject.POSITION, _scene.mcPoket.position + _scene.mcPoket.coinReturnPoint.position).OnComplete(() =>
                {
                    GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.coin_back);
                    _pocket.CreateCoin(returnCoin.coinType);
                    returnCoin.Destroy();
                });
            }

            // Clears busy when the last coin lands: with 3 coins that is 600 * 2 + 800 = 2000 ms.
            // Clearing busy also redraws the machine's sum display.
            _scene.Tween(coinsFlyDelay * (coins.Count() - 1) + coinsFlySpeed) .OnComplete(() =>
            {
                _cashMachine.busy = false;
            });

            _ticketCostScreen.PlayFailAnim();
            _cashMachine.PlayFailAnim();
        }

        private void OnTicketBought()
        {
            // Busy stays set through the ticket animation and the 500 ms pause that follows, until
            // OnWorkerGotTicket.
            _cashMachine.busy = true;
		    _data.AddBordedPassanger( _currentWorkerToBoard.data);
            _ticketCostScreen.PlaySuccessAnim();
            _cashMachine.PlaySuccessAnim();
            _scene.mcCashMachine.mcTickets.PlayFromBeginToEnd();
        }

        private void OnTicketBoughtAnimationComplete(DisplayObject anim)
        {
            // Rewinds the ticket clip so the next purchase plays it from frame 0.
            _scene.mcCashMachine.mcTickets.currentFrame = 0;
            _scene.Tween(500).OnComplete(OnWorkerGotTicket);
        }

        private void OnWorkerGotTicket()
        {
            _cashMachine.busy = false;
            _currentWorkerToBoard.Destroy();
            // The current worker was already popped, so an empty stack means every worker has
            // boarded.
            if (_passengers.Count == 0)
            {
                screen.OnAllPassangersBorded();
                _pocket.DestroyAllCoins();

                Dictionary<string, object> eventProperties =new Dictionary<string, object>();
                eventProperties.Add("name", "WORKERS");
                UnityEngine.Analytics.Analytics.CustomEvent("MINIGAME_COMPLETE", eventProperties);
            }
            else
            {
                // Moves each waiting worker left by one queue step over 500 ms, so the next one
                // reaches the first position.
                foreach (var passenger in _passengers)
                {
                    var targetPos = new UnityEngine.Vector2(passenger.renderer.position.x - (_pocket.content.char2Pos.x - _pocket.content.char1Pos.x), passenger.renderer.position.y);
                    passenger.renderer.TweenTo(targetPos);
                }
                _currentWorkerToBoard = PopWorker();
                UpdatePocket();
            }
        }

        private BoardingWorkerController PopWorker()
        {
            // Returns null instead of throwing when no workers remain.
            return _passengers.Count > 0 ? _passengers.Pop() : null;
        }

        private void FitToResolution()
        {
            // Stage sizes are divided by the root scale to get scene units. For a 1920-wide stage
            // at root scale 1.5, the backgrounds get width 1280 and these clips get x = -640.
            _scene.uiBg.width = stage.width / GetRootScale();
            _scene.uiBg.x = -stage.width * 0.5f / GetRootScale();
            _scene.mcScreen.x = -stage.width * 0.5f / GetRootScale();
            _scene.mcCashMachine.x = -stage.width * 0.5f / GetRootScale();
            _scene.mcCasaBg.x = -stage.width * 0.5f / GetRootScale();
            _scene.mcBg.x = -stage.width * 0.5f / GetRootScale();
            _scene.mcBg.width = stage.width / GetRootScale();
            _scene.mcPoket.x = -stage.width * 0.5f / GetRootScale();
        }

        private void CreateBoardingPassangers()
        {
            // Workers are laid out from right to left in list order. With 3 passengers, char1Pos.x
            // 100 and char2Pos.x 150, the offset is 50 and the list gets x 200, 150, 100. The last
            // passenger, at char1Pos, is pushed last and so boards first.
            var offset = _pocket.content.char2Pos.x - _pocket.content.char1Pos.x;
            var xx = _pocket.content.char1Pos.x + offset * (_data.bordingPassangers.Count - 1);
            var yy = _pocket.content.char1Pos.y;
            _passengers = new Stack<BoardingWorkerController>();
            foreach (var passenger in _data.bordingPassangers)
            {
                var passenerContent = new McWorkers(_pocket.content);
                passenerContent.position = new UnityEngine.Vector2(xx, yy);
                var renderer = new WorkerBoardingRenderer(passenerContent, passenger);
                var controller = new BoardingWorkerController(renderer, passenger);
                _passengers.Push(controller);
                xx -= offset;
            }
        }

        private void UpdatePocket()
        {
            // Clears the previous worker's coins so their placeholders are free before the new
            // coins pick slots.
            _pocket.DestroyAllCoins();
            _pocket.CreatePassangerCoins(_currentWorkerToBoard);
        }

        private void CreateMockData()
        {
            _data = new WorkersBoardingMinigameData();
            _data.ticketPrice = 5;
            _data.bordingPassangers = new List<Data.Passangers.WorkerPassanger>();
            for (int i = 0; i < 6; i++)
            {
	            var passenger = new Data.Passangers.WorkerPassanger();
                passenger.character = EnumHelper.RandomEnumValue<Data.Passangers.WorkerCharacter>();
                passenger.CreateCoins(_data.ticketPrice);
                _data.bordingPassangers.Add(passenger);
            }
        }
    }
}
