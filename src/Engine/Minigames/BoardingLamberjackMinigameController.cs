/*
 * Runs the lumberjack boarding minigame. Adding the popup screen loads two bundles. Once both
 * report loaded, the controller builds the scene, creates one passenger for each entry in the
 * screen's data and starts the first boarding. Each solved form on the board panel counts as a
 * bought ticket: the current passenger is recorded and removed, the rest slide one slot and the
 * next one gets a random form. When the stack is empty, the screen is told, the form is removed
 * and an analytics event is sent.
 */
using Data.Passangers;
using Engine.Minigames;
using System.Collections.Generic;
using Flunity;
using Flunity.Utils;
using FlashBundles;
using Flunity.UserInterface.Controls;
using UnityEngine;
using UnityEngine.Analytics;

namespace Engine.Minigames
{
    class BoardingLamberjackMinigameController : BaseMinigameController
    {
		private LumberjackBoardingMinigameData _data;
		private McLumberjackBoardingScene _scene;
		private Stack<BoardingLumberjackController> _passengers = new Stack<BoardingLumberjackController>();
		private BoardingLumberjackController _currentPassangerToBoard;
		private LumberjacksBoardingPanel _boardPanel;
		public EPopupBoardingLumberjacks screen;
		public LumberjacksMinigameTutorial tutorial;

		public void Awake()
		{
			// Loading waits until the screen is added, and LoadResourceBundle unsubscribes itself
			// so a later add does not load again.
			screen.onAdd += LoadResourceBundle;
		}

		protected override void LoadResourceBundle()
		{
			screen.onAdd -= LoadResourceBundle;
			// Both bundles report to the same handler, which checks both flags, so their finishing
			// order does not matter.
			LumberjackBoardingBundle.instance.Loaded += OnResourceBundleLoaded;
			FontsBundle.instance.Loaded += OnResourceBundleLoaded;
			LumberjackBoardingBundle.instance.Load();
			FontsBundle.instance.Load();
		}

		protected override void OnResourceBundleLoaded(ResourceBundle sender)
		{
			// The scene is built only after both bundles are loaded, and resourcesLoaded keeps a
			// later callback from building it a second time.
			if (LumberjackBoardingBundle.instance.isLoaded && FontsBundle.instance.isLoaded && !resourcesLoaded)
			{
				resourcesLoaded = true;

				LumberjackBoardingBundle.instance.Loaded -= OnResourceBundleLoaded;
				FontsBundle.instance.Loaded -= OnResourceBundleLoaded;

				base.OnResourceBundleLoaded(sender);
			}
		}

		public override void OnDestroy()
		{
			// Only the boarding bundle is unloaded here; the fonts bundle stays loaded.
			LumberjackBoardingBundle.instance.Unload();
			base.OnDestroy();
		}

		protected override void InitScene()
		{
			base.InitScene();
			// The control stage is set before the scene and the panel are created from
			// sceneContainer.
			ControlBase.SetCurrentStage(sceneContainer.stage);
			_scene = new McLumberjackBoardingScene(sceneContainer);
			_boardPanel = new LumberjacksBoardingPanel(_scene.mcBoardPanel, _scene.mcFormScreen);
			_boardPanel.onCurrentFormSolved += OnTicketBought;
			// This needs both _scene and the stage size, so it runs after the scene exists.
			FitToResolution();

			_data = screen.data;
			CreateBoardingPassangers();

			// With no passengers, _currentPassangerToBoard stays null and the tutorial is given
			// null.
			if (_passengers.Count > 0) {
				StartBoardNextPassanger();
			}

			tutorial.passanger = _currentPassangerToBoard;
			tutorial.panel = _boardPanel;
			tutorial.tutorContainer = sceneContainer;
			tutorial.text = _scene.tutorText;
			tutorial.Init();
			tutorial.OnMinigameStart();
			_scene.tutorText.visible = false;
		}

		private void OnTicketBought()
		{
			_data.AddBordedPassanger(_currentPassangerToBoard.data);
			_currentPassangerToBoard.Destroy();

			if (_passengers.Count > 0)
			{
               foreach (BoardingLumberjackController passanger in _passengers)
				{
					// Each waiting passenger moves by start minus delta, one slot toward the start
					// position. For example, start x 100 and delta x 260 shift every passenger by
					// -160.
					Vector2 newPos = new Vector2(passanger.renderer.position.x + (_boardPanel.content.passanger_start_pos.x - _boardPanel.content.passanger_delta_pos.x), passanger.renderer.position.y);
					passanger.renderer.TweenTo(newPos);
				}
				StartBoardNextPassanger();
			} else
			{
				// All passengers are boarded, so the last form is removed and completion is
				// reported.
				screen.OnAllPassangersBorded();
				_boardPanel.DestroyCurrentForm();

				Analytics.CustomEvent("MINIGAME_COMPLETE", new Dictionary<string, object>
				{
					{ "name", "LUMBERJACKS" }
				});
			}
		}

		private void StartBoardNextPassanger()
		{
			_currentPassangerToBoard = PopLumberjack();
			// The form is picked at random from the static list that LumberjackFiguresForm fills,
			// so the same form can come up twice in a row.
			_boardPanel.CreateForm(ArrayUtil.PickRandom(LumberjackFiguresForm.forms));
		}

		private BoardingLumberjackController PopLumberjack()
		{
			// Returns null on an empty stack instead of throwing.
			if (_passengers.Count > 0)
			{
				return _passengers.Pop();
			}
			return null;
		}

		private void FitToResolution()
		{
			// Sizes are divided by the root scale because the scene lives inside the scaled,
			// centred root. A 1024x768 stage gives scale 0.5, a background 2048 wide and x at
			// -1024, which covers the full width.
			_scene.uiBg.width = stage.width / GetRootScale();
			_scene.uiBg.x = -stage.width * 0.5f / GetRootScale();

			_scene.mcBg.width = stage.width / GetRootScale();
			_scene.mcBg.x = -stage.width * 0.5f / GetRootScale();

			// The form screen is pinned to the right edge and the board panel to the left edge.
			_scene.mcFormScreen.x = stage.width * 0.5f / GetRootScale();
			_scene.mcBoardPanel.x = -stage.width * 0.5f / GetRootScale();
		}

		private void CreateBoardingPassangers()
		{
			// Slot spacing is delta minus start. With start x 100, delta x 260 and three
			// passengers, they are placed at x 420, 260 and 100.
			float deltaPosX = _boardPanel.content.passanger_delta_pos.x - _boardPanel.content.passanger_start_pos.x;
			float startPosX = _boardPanel.content.passanger_start_pos.x + deltaPosX * (_data.bordingPassangers.Count - 1);
			float yPos = _boardPanel.content.passanger_start_pos.y;
			// Replaces the stack made by the field initialiser.
			_passengers = new Stack<BoardingLumberjackController>();
			foreach (LumberjackPassanger data in _data.bordingPassangers)
			{
				McLumberjacks graphics = new McLumberjacks(_boardPanel.content)
				{
					position = new Vector2(startPosX, yPos)
				};
				LumberjackBoardingRenderer renderer = new LumberjackBoardingRenderer(graphics, data);
				BoardingLumberjackController controller = new BoardingLumberjackController(renderer, data);
				// Passengers are pushed in list order, so the last one in the data sits at the
				// start position, is on top of the stack and boards first.
				_passengers.Push(controller);
               
				startPosX -= deltaPosX;
			}
		}

        /// <summary>
        /// Fills a new data object with six passengers of random character, replacing whatever
        /// _data held.
        /// </summary>
        private void CreateMockData()
		{
            _data = new LumberjackBoardingMinigameData();
            _data.bordingPassangers = new List<LumberjackPassanger>();
            for (int i = 0; i < 6; i++)
            {
                LumberjackPassanger pass = new LumberjackPassanger();
                pass.character = EnumHelper.RandomEnumValue<LumberjackCharacter>();
                _data.bordingPassangers.Add(pass);
            }
		}
	}
}
