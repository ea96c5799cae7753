/*
 * Runs the pupil-boarding minigame. Loading starts once the screen is added; when both resource
 * bundles have loaded, the base class's loaded handler runs once. InitScene then does several
 * things in order: it lays out the screen's boarding passengers in a centred row, binds eight
 * chair clips to seat data, wires each passenger's drop event, and starts a tutorial on the first
 * passenger. Each drop tries to seat the pupil in the nearest accepting seat. When no boarding
 * passengers remain, completion is reported after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FlashBundles;
using Flunity;
using Flunity.Utils;
using UnityEngine;
using Engine.Abstract;
using Data.Passangers;
using Data.Minigames.BoardingGame;
using UnityEngine.Analytics;

namespace Engine.Minigames
{
	public class BoardingPupilsMinigameController : BaseMinigameController
	{
		public EPopupBoardingPupils screen;
		public PupilsMinigameTutorial tutorial;

		PupilsBoardingMinigameData _data;
		McPupilsBoardingScene _scene;

		List<SeatController> _seats;
		List<PupilBoardingController> _passengers;

		public BoardingPupilsMinigameController ()
		{
		}

		public void Awake ()
		{
			// Loading starts only when the screen is added, not at Awake.
			screen.onAdd += LoadResourceBundle;
		}

		protected override void LoadResourceBundle ()
		{
			// Unsubscribing first means a later re-add of the screen does not load the bundles a
			// second time.
			screen.onAdd -= LoadResourceBundle;
			// Both bundles share one handler, which waits until both have loaded.
			PupilsBoardingBundle.instance.Loaded += OnResourceBundleLoaded;
			FontsBundle.instance.Loaded += OnResourceBundleLoaded;
			PupilsBoardingBundle.instance.Load ();
			FontsBundle.instance.Load ();
		}

		protected override void OnResourceBundleLoaded (ResourceBundle sender)
		{
			// Either bundle may finish first, and this handler runs for each. Only the call that
			// sees both loaded and resourcesLoaded still false goes on, so the base handler runs
			// once.
			if (PupilsBoardingBundle.instance.isLoaded
			    && FontsBundle.instance.isLoaded
			    && !resourcesLoaded) {
				resourcesLoaded = true;
				PupilsBoardingBundle.instance.Loaded -= OnResourceBundleLoaded;
				FontsBundle.instance.Loaded -= OnResourceBundleLoaded;
				base.OnResourceBundleLoaded (sender);
			}
		}

		public override void OnDestroy ()
		{
			PupilsBoardingBundle.instance.Unload ();
			base.OnDestroy ();
		}

		protected override void InitScene ()
		{
			base.InitScene ();

			_scene = new McPupilsBoardingScene (sceneContainer);
			MovieClipUtils.PlayAllUnnamedChildrenAnimations (_scene);
			// FitToResolution resizes children of the new scene, so it must follow scene creation.
			FitToResolution ();

			// The passenger and seat builders below read _data, so it must be set first.
			_data = screen.data;

			CreateBoardingPassangers ();
			CreateSeats ();

			// Drop handlers are attached to _passengers, so this must follow
			// CreateBoardingPassangers.
			InitDragAndDropController ();

			// Validation runs before the tutorial reads the chosen seat's global bounds below.
			_scene.ValidateDisplayObject ();

			// The tutorial demonstrates with the first passenger and the first empty seat of that
			// passenger's colour. Its drop point is the centre of that seat's drop target.
			PupilBoardingController tutorPassanger = _passengers [0];

			SeatController selectedSeat = _seats
				.Where (it => 
					    it.data.color == tutorPassanger.data.color 
					    && it.data.IsEmpty ()
				).FirstOrDefault ();
			tutorial.passanger = tutorPassanger;
			tutorial.dropPos = selectedSeat.dropTarget.GlobalBoundsRect.center;
			tutorial.tutorContainer = sceneContainer;
			tutorial.text = _scene.tutorText;
			tutorial.tutorResource = PupilsBoardingBundle.mcTutorialFinger;
			tutorial.Init ();
			_scene.tutorText.visible = false;
			tutorial.OnMinigameStart ();
		}

		/// <summary>
		/// Sizes the backgrounds in scene units by dividing stage size by the root scale. For
		/// example, a 1920-wide stage at root scale 2 gives a 960-wide bg and puts bgChars at x =
		/// -480, half a stage left of the scene origin.
		/// </summary>
		void FitToResolution ()
		{
			_scene.bg.width = stage.width / GetRootScale ();
			_scene.bg.height = stage.height / GetRootScale ();

			_scene.bgChars.x = -stage.width * 0.5f / GetRootScale ();
			_scene.bgChars.width = stage.width / GetRootScale ();

		}


		void CreateBoardingPassangers ()
		{

			// Passengers sit 260 apart in one row centred on x = 0, starting at -130 * (count -
			// 1). Six passengers land at -650, -390, -130, 130, 390 and 650, all at the y of the
			// pCharsPosY marker.
			const float paddingX = 260;
			float posX = -paddingX * 0.5f * (_data.bordingPassangers.Count - 1);
			float posY = _scene.pCharsPosY.position.y;
			_passengers = new List<PupilBoardingController> ();

			foreach (PupilPassanger data in _data.bordingPassangers) {
				McChars container = new McChars (_scene);
				container.position = new Vector2 (posX, posY);
				PupilBoardingRenderer renderer = new PupilBoardingRenderer (container, data);
				PupilDragTarget dragTarget = new PupilDragTarget (container, data.color);
				PupilBoardingController passanger = new PupilBoardingController (renderer, data, dragTarget);
				_passengers.Add (passanger);
				posX += paddingX;
			}
		}

		void CreateSeats ()
		{
			// Builds eight chairs in 2 rows of 4, named mcSit1_1 to mcSit2_4. Each chair takes the
			// seat data whose position equals (row, column); First throws if none matches.
			_seats = new List<SeatController> ();
			for (int i = 1; i <= 2; i++) {
				for (int j = 1; j <= 4; j++) {
					McChair seatContent = _scene.GetChildByName ("mcSit" + i + "_" + j) as McChair;
					PupilSeatData data = _data.seats
						.Where (it => it.position == new Vector2 (i, j))
						.First ();
					SeatDropTarget dropTarget = new SeatDropTarget (seatContent, data.color);
					SeatRenderer renderer = new SeatRenderer (seatContent, data);
					SeatController seat = new SeatController (renderer, data, dropTarget);
					_seats.Add (seat);
				}
			}
		}

		void CreateMockData ()
		{
			_data = new PupilsBoardingMinigameData ();
			_data.seats = PupilSeatData.GenerateRandomPupilsSeats ();
			_data.bordingPassangers = new List<PupilPassanger> ();
			for (int i = 0; i < 6; i++) {
				var passanger = new PupilPassanger ();
				passanger.color = _data.seats [i].color;
				passanger.character = EnumHelper.RandomEnumValue<PupilCharacter> ();
				_data.bordingPassangers.Add (passanger);
			}
		}

		void InitDragAndDropController ()
		{

			foreach (PupilBoardingController passanger in _passengers) {
				passanger.onDrop += OnDragTargetRelease;
			}
		}

		/// <summary>
		/// Among seats whose drop target accepts the passenger's drag target, picks the one with
		/// the nearest centre. It boards only if that distance is under 120, the seat has no pupil
		/// and the colours match. For example, with seats at distances 80 and 150, the 80 one is
		/// chosen; if it is occupied, the fail sound plays and the 150 one is not tried.
		/// </summary>
		void OnDragTargetRelease (PupilBoardingController passanger)
		{
			
			SeatController[] validSeats = _seats
				.Where (it => it.dropTarget.IsValidDragTarget (passanger.dragTarget))
				.ToArray ();

			if (validSeats != null && validSeats.Length > 0) {
				// Find seat with closest position
				SeatController desiredSeat = validSeats [0];
				Vector2 desiredDelta = desiredSeat.GetPassangerDeltaPos (passanger);
				foreach (SeatController seat in validSeats) {
					Vector2 delta = seat.GetPassangerDeltaPos (passanger);
					if (delta.magnitude < desiredDelta.magnitude) {
						desiredSeat = seat;
						desiredDelta = delta;
					}
				}

				if (desiredDelta.magnitude < 120 && desiredSeat.data.currentPupil == null && desiredSeat.ValidPassanger (passanger)) {
					desiredSeat.BoardPassanger (passanger);
					// Moving the data from the boarding list to the boarded list is what drives
					// the completion check below.
					_data.bordingPassangers.Remove (passanger.data);
					_data.AddBordedPassanger (passanger.data);
					passanger.OnBoard ();
					MonoSingleton<GameController>.Instance.sfxController.PlaySound (MonoSingleton<GameController>.Instance.sfxConfig.passanger_sit);
				} else {
					MonoSingleton<GameController>.Instance.sfxController.PlaySound (MonoSingleton<GameController>.Instance.sfxConfig.passanger_not_mounted);
				}
			}

			// Checked after every drop, including failed ones. When no seat accepts the drag
			// target at all, no sound plays.
			if (_data.bordingPassangers.Count == 0) {
				StartCoroutine (OnAllPassangersBorded ());
			}
		}

		IEnumerator OnAllPassangersBorded ()
		{
			// Waits half a second before telling the screen, then logs a completion analytics
			// event.
			yield return new WaitForSeconds (0.5f);
			screen.OnAllPassangersBorded ();
			Analytics.CustomEvent ("MINIGAME_COMPLETE", new Dictionary<string, object>{{ "name", "PUPILS"}});
		}
	}
}
