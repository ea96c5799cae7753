/*
 * Drives the level 1 and level 2 tutorials on a played test level and checks what each one hides,
 * shows and saves. Level1Scene wires a Level1Tutorial to the level's stops, bus, canvas, world,
 * prefab templates and road points, and the level 1 test reads Taps after each step. Those steps
 * are dragging the bus, boarding, zooming and panning the camera, and delivering. Both tests check
 * the chain flag a tutorial saves when it is done, and a level 1 replay with that flag already set
 * shows no hand.
 */
using System.Linq;
using Engine.Location;
using Engine.Map;
using IsoTools;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The tutorials of levels 1 and 2 on the test level; the scene's tutorial object holds its
/// prefabs (tap hand, road dots and arrow, camera hint), as the level's scene would.
/// </summary>
public class TutorialTests
{
	static void Level1Scene(Level level)
	{
		// The object is activated only after every field is set, so whatever the component does on
		// activation already has its stops, bus and templates.
		GameObject go = Level.Make("tutorial", null, typeof(Level1Tutorial));
		Level1Tutorial tutorial = go.GetComponent<Level1Tutorial>();
		tutorial.startBusStop = level.stopA;
		tutorial.destenationBusStop = level.stopB;
		tutorial.bus = level.bus;
		tutorial.canvas = GameController.Instance.screenManager.canvas;
		tutorial.isoWorld = level.world;
		tutorial.tapTutorialPref = level.Template("tap", typeof(RectTransform));
		tutorial.moveCameraPref = level.Template("moveCamera", typeof(RectTransform), typeof(Animation));
		tutorial.pathDotPref = level.Template("dot", typeof(IsoObject));
		tutorial.pathArrowPref = level.Template("arrow", typeof(IsoObject));
		tutorial.borderPahtFrom = Level.Road(1);
		tutorial.borderPahtTo = Level.Road(2);
		tutorial.destenationPahtTo = Level.Road(0);
		go.SetActive(true);
	}

	static int Taps()
	{
		// Template instances are named after their template plus the "(Clone)" suffix that Unity's
		// Instantiate appends, so this counts only live tap hands and not the "tap" template
		// itself.
		return Object.FindObjectsOfType<RectTransform>().Count(it => it.name == "tap(Clone)");
	}

	[Fact]
	public void Level1TutorialLeadsThroughTheFirstDeliveryOnce()
	{
		Level level = Level.Play(1, user => PlayerPrefsX.SetBool("PUPILS_MINIGAME_TUTOR", true), scene: Level1Scene);
		GameLocation location = GameController.Instance.location;
		Level1Tutorial tutorial = Object.FindObjectOfType<Level1Tutorial>();
		// While the tutorial runs, both the location UI and the map scroll are off, and one hand
		// points at the bus.
		Assert.False(location.GetUiVisible() || location.mapScrollCamera.GetScrollEnabled());
		Assert.Equal(1, Taps());

		// Holding on the bus hides the hand and makes the tutorial draw its road dots and arrow as
		// more than two children. Holding at (14, 2) for 3 s then drives the bus until it stops
		// between x 10 and 10.2, where the path is cleared and the UI and hand come back.
		level.Hold(level.bus.car.position, 0.1f);
		Assert.Equal(0, Taps());
		Assert.True(tutorial.transform.childCount > 2);
		level.Hold(new Vector3(14, 2, 0), 3f);
		level.Release();
		Assert.InRange(level.bus.car.position.x, 10f, 10.2f);
		Assert.Equal(0, tutorial.transform.childCount);
		Assert.True(location.GetUiVisible());
		Assert.Equal(1, Taps());

		// Boarding hides the UI again. The hand goes away a second after zooming and returns once
		// the camera has been dragged from x 900 to x 400.
		level.Board();
		Assert.False(location.GetUiVisible());
		Assert.Equal(1, Taps());
		Game.Click("btnZoom");
		Player.Run(1f);
		Assert.Equal(0, Taps());
		Player.Run(1f);
		Player.Pointer(new Vector3(900, 100), true);
		Player.Run(0.1f);
		Player.Pointer(new Vector3(400, 100), true);
		Player.Run(0.5f);
		level.Release();
		Assert.Equal(1, Taps());

		level.DriveTo(0);
		Assert.InRange(level.bus.car.position.x, 1.8f, 2f);
		Assert.True(location.GetUiVisible());
		// The chain flag is still false on arrival, so it is the deliver click itself that saves
		// it.
		Assert.False(PlayerPrefsX.GetBool("L1_TUTOR_CHAIN"));
		Game.Click("passangersDeliverButton");
		Assert.True(PlayerPrefsX.GetBool("L1_TUTOR_CHAIN"));
		Assert.True(level.bus.car.inputController.enabled);

		// Replaying with the chain flag already saved leaves the UI on and shows no hand from the
		// start.
		Level.Play(1, user => PlayerPrefsX.SetBool("L1_TUTOR_CHAIN", true), scene: Level1Scene);
		Assert.True(GameController.Instance.location.GetUiVisible());
		Assert.Equal(0, Taps());
	}

	[Fact]
	public void Level2TutorialShowsTheEmptyTankHint()
	{
		Level.Play(2, scene: level =>
		{
			GameObject go = Level.Make("tutorial", null, typeof(Level2Tutorial));
			go.GetComponent<Level2Tutorial>().bus = level.bus;
			go.SetActive(true);
		});
		GameLocation location = GameController.Instance.location;
		// The empty tank panel's animator gets its tutorial flag as soon as the level starts.
		Assert.Equal(true, location.locUIController.gasEmptyPanel.GetComponent<Animator>().parameters["ShowTutorialAnim"]);
		Assert.False(location.GetUiVisible() || location.mapScrollCamera.GetScrollEnabled());
		// After three seconds the level 2 hint gives back both the UI and the map scroll and saves
		// its own chain flag.
		Player.Run(3f);
		Assert.True(location.GetUiVisible() && location.mapScrollCamera.GetScrollEnabled());
		Assert.True(PlayerPrefsX.GetBool("L2_TUTOR_CHAIN"));
	}
}
