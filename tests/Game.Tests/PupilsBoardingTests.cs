/*
 * Plays the pupils' boarding game on level 1 with pointer input. OpenHere clicks the board button,
 * finds the scene on the Flash stage and places the eight chairs. Chair, At, Drag and Sounds turn
 * seats and clips into screen points and sound names, and the lumberjacks tests import them
 * statically. The tests cover a right and a wrong seat, drops that miss or cover two seats, the
 * win and the return to the bus, and the tutorial.
 */
using System.Collections.Generic;
using System.Linq;
using Data.Minigames.BoardingGame;
using Data.Passangers;
using FlashBundles;
using Flunity;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static ScreenIds.Screens;

/// <summary>
/// The pupils' boarding game, opened from the board button at stop a (five pupils going to b).
/// Timelines are blank, so the test stands the bus's chairs where its art would: two rows of four.
/// </summary>
public class PupilsBoardingTests
{
	const string TUTOR = "PUPILS_MINIGAME_TUTOR";

	static McPupilsBoardingScene Open(Level level)
	{
		level.DriveTo(10);
		return OpenHere();
	}

	/// <summary>Opens the game from the board button at the bus's stop.</summary>
	internal static McPupilsBoardingScene OpenHere()
	{
		Game.Click("passangersBoardButton");
		McPupilsBoardingScene scene = ((DisplayContainer)Object.FindObjectOfType<FlashStage>().root.children.Single()).children.OfType<McPupilsBoardingScene>().Single();
		// Row i and column j put chair mcSit{i}_{j} at (300j − 750, 300i − 900), so mcSit1_1
		// stands at (−450, −600) and mcSit2_4 at (450, −300).
		for (int i = 1; i <= 2; i++)
		{
			for (int j = 1; j <= 4; j++)
			{
				scene.GetChildByName("mcSit" + i + "_" + j).position = new Vector2(300 * j - 750, 300 * i - 900);
			}
		}
		return scene;
	}

	internal static McChair Chair(McPupilsBoardingScene scene, PupilSeatData seat)
	{
		// A seat's position x is the chair's row and y its column, matching the names OpenHere
		// placed.
		return (McChair)scene.GetChildByName("mcSit" + seat.position.x + "_" + seat.position.y);
	}

	/// <summary>The screen point of a clip's touch rect (the stage fills the screen, y down).</summary>
	internal static Vector3 At(DisplayContainer clip)
	{
		// Every clip passed in must have a 'touchRect' child. The centre of that child's bounds is
		// taken in stage space and flipped, because the pointer's y runs up from the screen's
		// bottom.
		Vector2 center = clip.GetChildByName("touchRect").GetGlobalBounds().center;
		return new Vector3(center.x, Screen.height - center.y);
	}

	internal static void Drag(DisplayContainer pupil, Vector3 to)
	{
		// The pointer stays down throughout. The 0.1 s runs at the start and at the target give
		// the game frames to see the press and the move before the release, and one frame after
		// the release handles the drop.
		Player.Pointer(At(pupil), true);
		Player.Run(0.1f);
		Player.Pointer(to, true);
		Player.Run(0.1f);
		Player.Pointer(to, false);
		Player.Frame();
	}

	/// <summary>The clips on the game's sound sources: each keeps the last one it played.</summary>
	internal static IEnumerable<string> Sounds()
	{
		// Sources with no clip are skipped. Each source keeps its last clip, so Contains checks
		// that a sound was the last one played on some source, not that it still plays.
		return GameController.Instance.sfxController.GetComponentsInChildren<AudioSource>().Where(it => it.clip != null).Select(it => it.clip.name);
	}

	[Fact]
	public void APupilDraggedOntoAnEmptySeatOfItsColourBoards()
	{
		Level level = Level.Play(1, user => PlayerPrefsX.SetBool(TUTOR, true));
		// The list is read before the game opens, so the boarded pupil can later be checked
		// against the stop's list.
		List<PupilPassanger> waiting = level.stopA.GetPassangers<PupilPassanger>();
		McPupilsBoardingScene scene = Open(level);
		Assert.Equal(new[] { SCREEN_INGAME, PUPILS_BOARDING_MINIGAME }, Game.Screens());
		PupilsBoardingMinigameData data = Game.Screen<EPopupBoardingPupils>().data;
		Assert.Equal(waiting, data.bordingPassangers);
		List<McChars> pupils = scene.children.OfType<McChars>().ToList();
		Assert.Equal(5, pupils.Count);
		Assert.Equal(8, data.seats.Count);
		// The first two seats have different colours, which the wrong-seat drop below relies on.
		Assert.Equal(new[] { PupilColor.COLOR_2, PupilColor.COLOR_4 }, data.seats.Take(2).Select(it => it.color));
		// Each chair's corner shows the frame that COLOR_FRAMES_MAP gives for its seat's colour.
		Assert.All(data.seats, seat => Assert.Equal(PupilPassanger.COLOR_FRAMES_MAP[seat.color], Chair(scene, seat).mcCorner.currentFrame));
		DeliveryLocationTask task = GameController.Instance.location.data.deliveryTasks.Single(it => it.passangerType == PassangerType.PUPIL);
		// Kept so the test can check that boarding lowers the task's waiting count by one.
		int tasksWaiting = task.waitingCount;

		PupilSeatData wrong = data.seats[1];
		Vector2 home = pupils[0].position;
		// seats[1] has another colour than the first pupil, so the drop is refused and the pupil
		// runs back home over 0.6 s.
		Drag(pupils[0], At(Chair(scene, wrong)));
		Assert.Contains("passanger_not_mounted", Sounds());
		Assert.NotEqual(home, pupils[0].position);
		Player.Run(0.6f);
		Assert.Equal(home, pupils[0].position);
		Assert.Null(wrong.currentPupil);

		PupilPassanger pupil = waiting[0];
		// The first pupil belongs on seats[0]. Boarding removes its clip, shows it on the chair,
		// moves it from stop a to the bus and lowers the waiting count.
		Drag(pupils[0], At(Chair(scene, data.seats[0])));
		Assert.Same(pupil, data.seats[0].currentPupil);
		Assert.Contains("passanger_sit", Sounds());
		Assert.Null(pupils[0].parent);
		Assert.True(Chair(scene, data.seats[0]).mcPassanger.visible);
		Assert.Contains(pupil, level.bus.data.passangers);
		Assert.DoesNotContain(pupil, level.stopA.GetPassangers<PupilPassanger>());
		Assert.Equal(tasksWaiting - 1, task.waitingCount);
	}

	[Fact]
	public void ADropAwayFromTheSeatsDoesNothingAndTheNearestSeatUnderADropDecides()
	{
		Level level = Level.Play(1, user => PlayerPrefsX.SetBool(TUTOR, true));
		McPupilsBoardingScene scene = Open(level);
		PupilsBoardingMinigameData data = Game.Screen<EPopupBoardingPupils>().data;
		McChars pupil = scene.children.OfType<McChars>().First();
		Vector2 home = pupil.position;
		// A drop 100 pixels below its own touch point lands on no seat, so the pupil goes back and
		// neither sound plays.
		Drag(pupil, At(pupil) + new Vector3(0, 100));
		Assert.NotEqual(home, pupil.position);
		Player.Run(0.6f);
		Assert.Equal(home, pupil.position);
		Assert.DoesNotContain("passanger_not_mounted", Sounds());
		Assert.DoesNotContain("passanger_sit", Sounds());

		// The pupil's own seat lies just beside the wrong one, so a drop on the wrong one covers both.
		Chair(scene, data.seats[0]).position = Chair(scene, data.seats[1]).position + new Vector2(6, 0);
		// Both chairs lie under the drop and the nearer, wrong one decides: the pupil is refused
		// and all five still wait to board.
		Drag(pupil, At(Chair(scene, data.seats[1])));
		Assert.Contains("passanger_not_mounted", Sounds());
		Assert.Null(data.seats[0].currentPupil);
		Assert.Equal(5, data.bordingPassangers.Count);
	}

	[Fact]
	public void WhenAllAreSeatedTheGameIsWonAndBackGivesTheBusBack()
	{
		Level level = Level.Play(1, user => PlayerPrefsX.SetBool(TUTOR, true));
		McPupilsBoardingScene scene = Open(level);
		PupilsBoardingMinigameData data = Game.Screen<EPopupBoardingPupils>().data;
		Animation hint = Game.Screen<EPopupBoardingPupils>().btnBack.GetComponent<Animation>();
		// The hint's art is blank; a second long, its playing shows.
		hint.clip = new AnimationClip { name = "BtnTipAnim", seconds = 1f };
		List<McChars> pupils = scene.children.OfType<McChars>().ToList();
		string output = Game.Output(() =>
		{
			// Pupil i belongs on seats[i], so each drop boards, and the hint stays off until all
			// five are seated.
			for (int i = 0; i < pupils.Count; i++)
			{
				Assert.False(hint.isPlaying);
				Drag(pupils[i], At(Chair(scene, data.seats[i])));
			}
			Player.Run(0.6f);
		});
		Assert.Contains("[analytics] MINIGAME_COMPLETE {\"name\":\"PUPILS\"}", output);
		Assert.Contains("pupils_minigame_wining", Sounds());
		Assert.True(hint.isPlaying);

		int selected = 0;
		// Counts how often the bus car is selected, to check that back selects it exactly once.
		level.bus.car.onSelect += () => selected++;
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
		// The seats filled in the game are copied to the location's pupil seats in the same order.
		Assert.Equal(data.seats.Take(5).Select(it => it.currentPupil), GameController.Instance.location.data.pupilsSeats.Where(it => it.currentPupil != null).Select(it => it.currentPupil));
		Assert.Equal(5, level.bus.data.passangers.Count);
		Assert.True(GameController.Instance.location.GetUiVisible());
		Assert.Equal(1, selected);
	}

	[Fact]
	public void ThePupilsTutorialShowsItsTextOnTheFirstGame()
	{
		// With no setup the tutorial flag stays unset, so the tutorial shows.
		Level level = Level.Play();
		McPupilsBoardingScene scene = Open(level);
		PupilsBoardingMinigameData data = Game.Screen<EPopupBoardingPupils>().data;
		Player.Run(0.5f);
		Assert.Equal(new[] { SCREEN_INGAME, PUPILS_BOARDING_MINIGAME, INFO_POPUP }, Game.Screens());
		Assert.Equal("Seat the pupils on the chairs of their colour", Game.Text("text"));
		Game.Click("btnClose");

		FlashSprite finger = scene.parent.children.OfType<FlashSprite>().Single();
		Vector2 at = finger.position;
		Player.Run(0.5f);
		Assert.NotEqual(at, finger.position);
		// A single boarding ends the tutorial: the finger is removed and the flag is stored.
		Drag(scene.children.OfType<McChars>().First(), At(Chair(scene, data.seats[0])));
		Assert.Null(finger.parent);
		Assert.True(PlayerPrefsX.GetBool(TUTOR));
	}
}
