/*
 * Plays the code-built Level and checks the in-game screen: the starting tasks, driving the bus by
 * holding the pointer, zooming out, scrolling the map within bounds and leaving with a
 * confirmation. Positions are iso units on the straight road from x 0 to 16 at y 2. Release comes
 * between holds, so each new press starts on the bus again and the camera has settled.
 */
using System.Linq;
using Engine.Location;
using IsoTools;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static ScreenIds.Screens;

public class LevelTests
{
	[Fact]
	public void ALevelStartsWithItsScreenAndTasks()
	{
		Level level = Level.Play(2);
		GameLocation location = GameController.Instance.location;
		Assert.True(location.inited);
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
		Assert.Equal(2, location.data.levelID);
		Assert.Equal(2, location.data.tasks.Count);
		Assert.Same(level.bus, location.bus);
		Assert.Equal(2, PlayerPrefs.GetInt("lastLevelPlayed", 0));
		// Eight is the bus capacity the level data gives for level 2.
		Assert.Equal(8, level.bus.data.capacity);
	}

	[Fact]
	public void DraggingTheBusDrivesItAlongTheRoad()
	{
		Level level = Level.Play(1, user =>
		{
			user.starsCount = 5;
			// Five stars pay for skin 2, which becomes current, so the built bus shows that skin.
			user.BuyBusSkin(BusSkinType.BUS_2);
			user.SetCurrentSkin(BusSkinType.BUS_2);
		});
		CarController car = level.bus.car;
		Transform view = level.bus.GetComponent<Engine.Car.Car3dView>().viewGO.transform;
		Assert.True(view.Find("bus_skin_2").gameObject.activeSelf);
		Assert.False(view.Find("bus_skin_1").gameObject.activeSelf);
		Assert.Equal(new Vector3(6, 2, 0), car.position);
		int selected = 0, offRoad = 0;
		car.onSelect += () => selected++;
		car.onTyingMoveWhitoutRoad += () => offRoad++;

		// The short hold on the bus selects it; the next points past the road's end at x 24, so
		// the bus stops at x 16 and reports one off-road try.
		level.Hold(car.position, 0.1f);
		level.Hold(new Vector3(24, 2, 0), 3f);
		Assert.Equal(1, selected);
		Assert.Equal(new Vector3(16, 2, 0), car.position);
		Assert.Equal(1, offRoad);

		level.Release();
		level.Hold(car.position, 0.1f);
		// Pointing straight off the road at y 9 leaves the bus where it is and counts a second
		// off-road try.
		level.Hold(new Vector3(16, 9, 0), 0.5f);
		Assert.Equal(new Vector3(16, 2, 0), car.position);
		Assert.Equal(2, offRoad);

		level.Release();
		level.Hold(car.position, 0.1f);
		level.Hold(new Vector3(4, 2, 0), 0.5f);
		// Half a second toward x 4 leaves the bus between the ends, with back lights on while it
		// moves back.
		Assert.True(car.position.x < 16 && car.position.x > 4);
		Assert.True(level.bus.GetComponent<Engine.Car.Car3dView>().backLights.activeSelf);
		level.Release();
		float stopped = car.position.x;
		// This press starts away from the bus after Release, so the bus does not move.
		level.Hold(new Vector3(4, 2, 0), 0.5f);
		Assert.Equal(stopped, car.position.x);
	}

	[Fact]
	public void ZoomOutHidesTheUiAndPointsAtTheStops()
	{
		Level level = Level.Play();
		GameLocation location = GameController.Instance.location;
		Game.Click("btnZoom");
		Player.Run(1f);
		Assert.False(location.GetUiVisible());
		// Zooming out grows the orthographic size past 20, and a single road arrow points at stop
		// a.
		Assert.True(level.camera.orthographicSize > 20);
		IsoObject[] arrows = Object.FindObjectsOfType<IsoObject>().Where(it => it.name.StartsWith("roadArrow")).ToArray();
		Assert.Single(arrows);
		Assert.Equal(level.stopA.TutorArrowPos, arrows[0].position);

		Game.Click("btnZoom");
		Player.Run(1f);
		Assert.True(location.GetUiVisible());
		Assert.Equal(BoundsCorrectCamera.MIN_ZOOM, level.camera.orthographicSize);
		// Zooming back in restores MIN_ZOOM and removes the arrow.
		Assert.DoesNotContain(Object.FindObjectsOfType<IsoObject>(), it => it.name.StartsWith("roadArrow"));
	}

	[Fact]
	public void DraggingTheMapScrollsItWithinTheBounds()
	{
		Level level = Level.Play();
		Vector3 start = level.camera.transform.position;
		Vector3 busAt = level.bus.car.position;
		Player.Pointer(new Vector3(300, 300), true);
		Player.Run(0.1f);
		Player.Pointer(new Vector3(200, 300), true);
		Player.Run(0.5f);
		Assert.True(level.camera.transform.position.x > start.x + 1);
		Assert.Equal(busAt, level.bus.car.position);

		// Thirty rounds of wide drags try to push the camera far past every edge.
		for (int i = 0; i < 30; i++)
		{
			Player.Pointer(new Vector3(900, 100), true);
			Player.Run(0.05f);
			Player.Pointer(new Vector3(100, 700), true);
			Player.Run(0.05f);
		}
		Player.Run(1f);
		Vector3 position = level.camera.transform.position;
		// The bounds box is 120 by 60 at the origin, so the camera centre must stay half a view
		// inside ±60 and ±30, with 0.01 of slack.
		float halfHeight = level.camera.orthographicSize, halfWidth = halfHeight * level.camera.aspect;
		Assert.InRange(position.x, -60 + halfWidth - 0.01f, 60 - halfWidth + 0.01f);
		Assert.InRange(position.y, -30 + halfHeight - 0.01f, 30 - halfHeight + 0.01f);
	}

	[Fact]
	public void LeavingALevelAsksFirst()
	{
		Level.Play();
		// Escape opens the exit popup, and No closes it without leaving.
		Game.Key(KeyCode.Escape);
		Assert.Equal(new[] { SCREEN_INGAME, SCREEN_EXIT_POP_UP }, Game.Screens());
		Game.Click("btnNo");
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());

		Game.Click("btnBack");
		// Yes logs the interruption for level 1, returns to level selection and clears the
		// location.
		Assert.Contains("[analytics] LEVEL_INTERRUPTED {\"levelNum\":1}", Game.Output(() => Game.Click("btnYes")));
		Player.Run(0.2f);
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
		Assert.Null(GameController.Instance.location);
	}
}
