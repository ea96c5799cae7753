/*
 * Checks the level selection screen: button states by completed levels, and what clicking a locked
 * or an open level does. It also checks the rate-us popup that three completed levels bring up
 * once per app version, and that its link only opens after the parental gate. Game.Output captures
 * the link the game writes to the console.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static LevelButtonState;
using static ScreenIds.Screens;

public class LevelSelectionTests
{
	static LevelButtonState[] States()
	{
		return Game.Screen<EScreenLevelSelection>().levelButtons.Select(it => it.state).ToArray();
	}

	[Fact]
	public void PlayShowsTheLevelsByProgress()
	{
		Game.Start();
		Game.Click("btnPlay");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
		// A fresh profile shows nine buttons with only the first open.
		Assert.Equal(new[] { LAST_OPENED, LOCKED, LOCKED, LOCKED, LOCKED, LOCKED, LOCKED, LOCKED, LOCKED }, States());
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_MAIN_MENU }, Game.Screens());
	}

	[Fact]
	public void APlayableLevelShowsTheLoaderAndLoadsItsScene()
	{
		Game.Start().userInfo.completedLevels = 1;
		Game.Click("btnPlay");
		// With one level done, level 3 is still locked, so clicking it changes nothing.
		Game.Click("Level3");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());

		// Button index 1 is level 2; clicking it directly puts the loader on top and loads
		// scn_level_2.
		Player.Click(Game.Screen<EScreenLevelSelection>().levelButtons[1].gameObject);
		Assert.Equal(SCREEN_LOADER, Game.Screens().Last());
		Assert.Equal("scn_level_2", UnityEngine.SceneManagement.SceneManager.lastLoad);
	}

	[Fact]
	public void AfterThreeLevelsRateUsOpensOncePerVersionAndItsLinkGoesThroughTheGate()
	{
		string prefs = Game.NewPrefsFile();
		Game.Start(prefs).userInfo.completedLevels = 3;
		Game.Click("btnPlay");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, RATE_US_POPUP }, Game.Screens());
		Game.Click("rateClickListener");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, PARENT_GATE_POPUP }, Game.Screens());
		Assert.Contains("[url] https://example.org/store/bus-game", Game.Output(() => Game.Type(Game.GateAnswer())));
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());

		// A restart on the same prefs keeps the recorded version, so the popup stays shut.
		Game.Start(prefs);
		Game.Click("btnPlay");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
	}
}
