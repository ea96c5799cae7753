/*
 * Plays the gas station minigame on the code-built Level. The bus is driven to x 14 beside the
 * station, the fuel button opens the popup, and guns are dragged with simulated pointer presses
 * onto the forecastle. The test checks each stage: the wrong gun springs back, and the matching
 * gun docks and starts the pump sounds and counter. After the fill, the task completes, analytics
 * is logged and Back restores the in-game UI. Refuel runs that whole path in one call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static ScreenIds.Screens;

public class GasStationTests
{
	/// <summary>Presses on the object, drags it to the point in a few steps and lets go.</summary>
	static void DragTo(Component what, Vector3 to)
	{
		Vector3 from = what.transform.position;
		// i runs from 0 to 4, giving five pressed positions at 0, 0.25, 0.5, 0.75 and 1 of the
		// way, and the release comes afterwards at the target.
		for (int i = 0; i <= 4; i++)
		{
			Player.Pointer(Vector3.Lerp(from, to, i / 4f), true);
			Player.Run(0.05f);
		}
		Player.Pointer(to, false);
		Player.Run(0.05f);
	}

	/// <summary>At the gas station: opens its game, hangs the matching gun in the bus, waits out the fill and goes back.</summary>
	internal static void Refuel()
	{
		Game.Click("fuelButton");
		ForecastleController forecastle = Game.Screen<EPopupGasStationMinigame>().GetComponentInChildren<ForecastleController>();
		// Only the gun whose data type equals forecastle.gunType counts; Single throws if none or
		// several match.
		DragTo(forecastle.fuelGuns.Single(it => it.data.type == forecastle.gunType), forecastle.transform.position);
		// Four seconds covers the 0.6 s dock, 1.5 s of pumping and the further second the test
		// waits before completion, 3.1 s in all.
		Player.Run(4f);
		Game.Click("btnBack");
	}

	static bool Playing(AudioClip clip)
	{
		// Only sources under the game controller are searched, and a clip counts only while one of
		// them is playing it.
		return GameController.Instance.GetComponentsInChildren<AudioSource>().Any(it => it.clip == clip && it.isPlaying);
	}

	[Fact]
	public void TheMatchingGunFillsTheBusAndCompletesTheFuelTask()
	{
		Level level = Level.Play(2);
		// x 14 is the gas station's place on the test road, where the empty-fuel icon shows.
		level.DriveTo(14);
		GameObject fuelIcon = Game.Screen<EScreenInGame>().GetComponentInChildren<Engine.Car.BusUIController>().gasEmptyPanel;
		Assert.True(fuelIcon.activeSelf);
		Game.Click("fuelButton");
		Assert.Equal(new[] { SCREEN_INGAME, GAS_STATION_POP_UP }, Game.Screens());
		Assert.False(GameController.Instance.location.GetUiVisible());

		EPopupGasStationMinigame popup = Game.Screen<EPopupGasStationMinigame>();
		ForecastleController forecastle = popup.GetComponentInChildren<ForecastleController>();
		GasGunController gun = forecastle.fuelGuns.Single(it => it.data.type == forecastle.gunType);
		GasGunController other = forecastle.fuelGuns.First(it => it != gun);
		Assert.Equal(gun.data.color, forecastle.cover.color);
		Vector3 hung = other.transform.position, gunHung = gun.transform.position;
		// Dropping the wrong gun must leave it where it hung and the counter at zero.
		DragTo(other, forecastle.transform.position);
		Assert.Equal(hung, other.transform.position);
		Assert.Equal("000.00", Game.Text("amountText"));

		DragTo(gun, forecastle.transform.position);
		Assert.True(gun.IsInForecastle);
		// The first 0.6 s lets the gun settle at the anchor; the further 1.5 s reaches pumping,
		// with both fuel sounds playing.
		Player.Run(0.6f);
		Assert.Equal(forecastle.gunAnchor.transform.position, gun.transform.position);
		Player.Run(1.5f);
		Assert.True(Playing(GameController.Instance.sfxConfig.fuel_go) && Playing(GameController.Instance.sfxConfig.fuel_display_tick));
		Assert.NotEqual("000.00", Game.Text("amountText"));

		OneStepTask task = GameController.Instance.location.data.GetOneStepTaskByType(OneStepTaskType.FUEL);
		Animation hint = popup.btnBack.GetComponent<Animation>();
		hint.clip.seconds = 1f; // the art is blank; a hint of a second's length
		// Output captures console writes during the last second of the fill, when completion is
		// logged.
		Assert.Contains("[analytics] MINIGAME_COMPLETE {\"name\":\"GAS_STATION\"}", Game.Output(() => Player.Run(1f)));
		Assert.True(task.completed);
		Assert.False(fuelIcon.activeSelf);
		Assert.False(Playing(GameController.Instance.sfxConfig.fuel_go));
		Assert.Contains(GameController.Instance.GetComponentsInChildren<AudioSource>(), it => it.clip == GameController.Instance.sfxConfig.minigame_wining);
		Assert.True(hint.isPlaying);
		Assert.Equal(gunHung, gun.transform.position);

		// Counting onSelect shows that leaving the popup reselects the bus exactly once.
		int selected = 0;
		level.bus.car.onSelect += () => selected++;
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
		Assert.True(GameController.Instance.location.GetUiVisible());
		Assert.Equal(1, selected);
		Game.Click("btnTasks");
		Assert.Equal(true, Game.Screen<EScreenSummary>().oneStepTaskPanels[0].GetComponent<Animator>().parameters["complete"]);
	}
}
