/*
 * Checks start-up on fresh preference files: the loader before the main menu, the first language
 * taken from LANG, the kept language on a later launch, the exit popup on Escape, and a profile
 * that survives a restart. Tests that change LANG put it back in finally, so later tests see their
 * own value.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheGameShowsTheLoaderThenTheMainMenu()
	{
		Player.Quit();
		// After the quit, GameController.Instance loads the prefs file named in UNITY_PLAYERPREFS
		// and the seven stars stored there, as the next assert checks.
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Game.NewPrefsFile());
		PlayerPrefs.SetInt("starsCount", 7);
		GameController game = GameController.Instance;
		Assert.Equal(7, game.userInfo.starsCount);
		// The load shows the loader screen first; half a second later the main menu replaces it.
		game.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE, ScreenIds.Screens.SCREEN_MAIN_MENU, true);
		Assert.Equal(new[] { ScreenIds.Screens.SCREEN_LOADER }, Game.Screens());
		Player.Run(0.5f);
		Assert.Equal(new[] { ScreenIds.Screens.SCREEN_MAIN_MENU }, Game.Screens());
		EScreenMainMenu menu = Game.Screen<EScreenMainMenu>();
		Assert.All(new[] { menu.btnPlay, menu.btnShop, menu.btnInfo }, it => Assert.True(it.interactable && it.gameObject.activeInHierarchy));
	}

	[Theory]
	[InlineData("uk_UA.UTF-8", "uk")]
	[InlineData("ru_RU.UTF-8", "ru")]
	[InlineData("de_DE.UTF-8", "en")]
	public void TheFirstLaunchTakesTheSystemLanguage(string lang, string expected)
	{
		string before = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", lang);
		try
		{
			GameController game = Game.Start();
			// Any locale other than uk or ru, such as de, gives 'en'.
			Assert.Equal(expected, LanguageManager.Instance.language);
			Assert.False(game.userInfo.FirstLounch);
			Player.Quit();
			// After the quit, the chosen language and a first-launch value of 0 are read back from
			// the prefs.
			Assert.Equal(expected, PlayerPrefs.GetString("language", null));
			Assert.Equal(0, PlayerPrefs.GetInt("firstLounch", 1));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", before);
		}
	}

	[Fact]
	public void ALaterLaunchKeepsTheChosenLanguage()
	{
		string prefs = Game.NewPrefsFile();
		// The first launch stores 'ru'. The second launch, on the same file, keeps it even though
		// LANG now names Ukrainian.
		Game.Start(prefs).userInfo.SetLanguage("ru");
		string before = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "uk_UA.UTF-8");
		try
		{
			Game.Start(prefs);
			Assert.Equal("ru", LanguageManager.Instance.language);
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", before);
		}
	}

	[Fact]
	public void EscapeAsksBeforeLeaving()
	{
		// Ukrainian is chosen so the caption must be the looked-up text, not its key.
		Game.Start().userInfo.SetLanguage("uk");
		Game.Key(KeyCode.Escape);
		Assert.Equal(new[] { ScreenIds.Screens.SCREEN_MAIN_MENU, ScreenIds.Screens.SCREEN_EXIT_POP_UP }, Game.Screens());
		Assert.Equal(LanguageManager.Instance.GetTextValue("ExitPopoup.Caption"), Game.Screen<EScreenExit>().caption.text);
		Assert.NotEqual("ExitPopoup.Caption", Game.Screen<EScreenExit>().caption.text);
		// While the exit popup is up, the menu's buttons do not respond.
		Assert.False(Game.Screen<EScreenMainMenu>().btnPlay.interactable);

		Game.Click("btnNo");
		Assert.Equal(new[] { ScreenIds.Screens.SCREEN_MAIN_MENU }, Game.Screens());
		Assert.False(Player.quitRequested);
		Assert.True(Game.Screen<EScreenMainMenu>().btnPlay.interactable);

		Game.Key(KeyCode.Escape);
		Game.Click("btnYes");
		Assert.True(Player.quitRequested);
	}

	[Fact]
	public void TheProfileSurvivesARestart()
	{
		string prefs = Game.NewPrefsFile();
		UserInfo user = Game.Start(prefs).userInfo;
		user.starsCount = 30;
		user.BuyBusSkin(BusSkinType.BUS_9);
		user.SetCurrentSkin(BusSkinType.BUS_9);
		user.completedLevels = 2;
		user.SetLanguage("uk");

		// The second start reads the same file. The bought and chosen skin, the two completed
		// levels and the language come back, and the stars read 5, not the 30 set before the
		// purchase. BUS_1 counts as bought from the start, and BUS_2 stays unbought.
		user = Game.Start(prefs).userInfo;
		Assert.Equal(5, user.starsCount);
		Assert.True(user.IsSkinBought(BusSkinType.BUS_9));
		Assert.True(user.IsSkinBought(BusSkinType.BUS_1));
		Assert.False(user.IsSkinBought(BusSkinType.BUS_2));
		Assert.Equal(BusSkinType.BUS_9, user.currentBusSkin);
		Assert.Equal(2, user.completedLevels);
		Assert.Equal("uk", LanguageManager.Instance.language);
	}
}
