/*
 * Drives test levels through their stops with Level.DriveTo and the in-game buttons. It checks
 * boarding at stop a and delivery at b, the fuel and tasks buttons, level completion with its
 * stars, the way to the bus market, and the last level, where stop b takes in passengers brought
 * to it. Final builds that level, and its tests use LumberjacksBoardingTests.BoardAll and
 * GasStationTests.Refuel to board lumberjacks and refuel.
 */
using System.Linq;
using Engine.Car;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static ScreenIds.Screens;

public class StopsTests
{
	static BusUIController Ui()
	{
		return Game.Screen<EScreenInGame>().ui;
	}

	[Fact]
	public void PassengersBoardAtTheirStopAndAreDeliveredAtTheirGoal()
	{
		Level level = Level.Play();
		// The board button shows only while the bus stands at a stop.
		Assert.False(Ui().passangersBoardButton.gameObject.activeSelf);
		level.DriveTo(10);
		Assert.Same(level.stopA, level.bus.currentStation);
		Assert.True(Ui().passangersBoardButton.gameObject.activeSelf);

		Game.Click("passangersBoardButton");
		Assert.Equal(new[] { SCREEN_INGAME, PUPILS_BOARDING_MINIGAME }, Game.Screens());
		// Back leaves the game without boarding anyone; level.Board then boards the five pupils.
		Game.Click("btnBack");
		level.Board();
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
		Assert.Equal(5, level.bus.data.passangers.Count);
		Assert.Equal(5, Ui().statusPanel.placesParrent.GetComponentsInChildren<BusPlaceRenderer>().Length);
		Assert.Empty(level.stopA.GetAllPassangers());
		DeliveryLocationTask task = GameController.Instance.location.data.deliveryTasks[0];
		Assert.Equal(0, task.waitingCount);

		level.DriveTo(2);
		Assert.True(Ui().passangersDeliverButton.gameObject.activeSelf);
		Game.Click("btnTasks");
		TaskPanelController panel = Game.Screen<EScreenSummary>().GetComponentInChildren<TaskPanelController>();
		// Before delivery the summary counts no delivered passengers, and btnMenu closes it again.
		Assert.Equal(0, panel.deleveredPassangers.passangersCount);
		Game.Click("btnMenu");
		Game.Click("passangersDeliverButton");
		Assert.Empty(level.bus.data.passangers);
		Assert.Equal(5, level.stopB.GetAllPassangers().Count);
		Assert.Equal(5, task.deliveredCount);
		Assert.True(task.completed);
	}

	[Fact]
	public void TheFuelButtonShowsAtTheGasStationOnLevelsWithFuel()
	{
		Level level = Level.Play();
		level.DriveTo(15);
		// Level 1 stands the bus on the gas station but shows no fuel button; level 2 shows one
		// there.
		Assert.True(level.bus.OnGasStation);
		Assert.False(Ui().fuelButton.gameObject.activeSelf);

		level = Level.Play(2);
		level.DriveTo(15);
		Assert.True(Ui().fuelButton.gameObject.activeSelf);
	}

	[Fact]
	public void TheTasksButtonShowsTheSummary()
	{
		Level.Play(2, user => user.SetLanguage("ru"));
		Game.Click("btnTasks");
		Assert.Equal(new[] { SCREEN_INGAME, SCREEN_SUMMARY }, Game.Screens());
		EScreenSummary summary = Game.Screen<EScreenSummary>();
		Assert.Equal(string.Format(LanguageManager.Instance.GetTextValue("Location.Level"), 2), summary.levelNumLabel.text);
		// With Russian chosen, the label is the 'Location.Level' text formatted with level 2.
		Assert.StartsWith("Уровень", summary.levelNumLabel.text);
		Assert.Single(summary.GetComponentsInChildren<TaskPanelController>());
		Assert.True(summary.oneStepTaskPanels[0].gameObject.activeSelf);
		Assert.Equal(3, summary.GetComponentsInChildren<LocationStarController>().Length);
		Game.Click("btnMenu");
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
	}

	static void DeliverAll(Level level)
	{
		level.DriveTo(10);
		level.Board();
		level.DriveTo(2);
		Game.Click("passangersDeliverButton");
		// The extra second after delivery lets the level end and bring up the summary.
		Player.Run(1f);
	}

	[Fact]
	public void ACompleteLevelAwardsItsStarsAndUnlocksTheNext()
	{
		Level level = Level.Play(scene: it =>
		{
			// Extra stars placed on the level's road; after the run the user holds three stars.
			it.Star(new Vector3(7.5f, 1.5f, 0));
			it.Star(new Vector3(3.5f, 1.5f, 0));
		});
		string output = Game.Output(() => DeliverAll(level));
		Assert.Contains("[analytics] LEVEL_COMPLETE {\"levelNum\":1}", output);
		Assert.Equal(new[] { SCREEN_INGAME, SCREEN_SUMMARY }, Game.Screens());
		UserInfo user = GameController.Instance.userInfo;
		Assert.Equal(3, user.starsCount);
		// The completed level is saved at once, and level selection marks the second level as the
		// last one opened.
		Assert.Equal(1, PlayerPrefs.GetInt("completedLevels", 0));

		Game.Click("btnMenu");
		Player.Run(0.2f);
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
		Assert.Equal(3, user.starsCount);
		Assert.Equal(LevelButtonState.LAST_OPENED, Game.Screen<EScreenLevelSelection>().levelButtons[1].state);
	}

	[Fact]
	public void TheFirstAffordableBusLeadsToTheMarket()
	{
		// With four stars at the start, leaving the finished level opens the bus market first, and
		// back from it goes to the main menu.
		Level level = Level.Play(1, user => user.starsCount = 4);
		DeliverAll(level);
		Game.Click("btnMenu");
		Player.Run(0.2f);
		Assert.Equal(SCREEN_BUS_MARKET, Game.Screens()[0]);
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_MAIN_MENU }, Game.Screens());
	}

	/// <summary>The last level, with eight pupils at stop a going to b and five lumberjacks at b going to a.</summary>
	static Level Final()
	{
		// Level 9 with the full version bought and both the bus and lumberjacks tutorials marked
		// as seen.
		return Level.Play(9, user =>
		{
			Game.BuyFullVersion();
			user.buyBusTutorialShowed = true;
			PlayerPrefsX.SetBool("LUMBERJACKS_MINIGAME_TUTOR", true);
		}, "final", it =>
		{
			// Stop b holds its five lumberjacks and then the eight pupils brought to it.
			it.stopB.locationName = "final";
			Level.Places(it.stopB, 13);
		});
	}

	[Fact]
	public void PassengersBroughtToAStopTakeItsFreePlaces()
	{
		Level level = Final();
		level.DriveTo(10);
		// Six of the eight pupils board, which leaves two at stop a.
		level.Board(6);
		level.DriveTo(2);
		Game.Click("passangersDeliverButton");
		LumberjacksBoardingTests.BoardAll();
		level.DriveTo(10);
		Game.Click("passangersDeliverButton");
		// The two pupils left plus the five lumberjacks make seven, and each one stands in its own
		// place.
		Assert.Equal(7, level.stopA.GetAllPassangers().Count);
		Assert.Equal(7, level.stopA.rendererPositions.Count(it => it.childCount == 1));
	}

	[Fact]
	public void AfterTheLastLevelTheFinalPopupAddsItsStarsOnce()
	{
		Level level = Final();
		DeliverAll(level);
		LumberjacksBoardingTests.BoardAll();
		level.DriveTo(10);
		Game.Click("passangersDeliverButton");
		level.DriveTo(14);
		// After refuelling and a second's run the user holds one star. The first menu click opens
		// the final popup, which adds three; the second leads to level selection and adds no more.
		GasStationTests.Refuel();
		Player.Run(1f);
		UserInfo user = GameController.Instance.userInfo;
		Assert.Equal(1, user.starsCount);
		Game.Click("btnMenu");
		Assert.Equal(FINAL_DIALOG_POPUP, Game.Screens().Last());
		Assert.Equal(4, user.starsCount);
		Game.Click("btnMenu");
		Player.Run(0.2f);
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
		Assert.Equal(4, user.starsCount);
	}
}
