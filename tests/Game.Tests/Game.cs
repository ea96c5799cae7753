using System;
using System.IO;
using System.Linq;
using Engine.Abstract;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, each time on a clean player and a fresh PlayerPrefs file
/// (or the one given, for a restart).
/// </summary>
public static class Game
{
	public static GameController Start(string prefsFile = null)
	{
		Player.Quit();
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile ?? NewPrefsFile());
		GameController game = MonoSingleton<GameController>.Instance;
		game.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE, ScreenIds.Screens.SCREEN_MAIN_MENU, true);
		Player.Run(0.5f);
		return game;
	}

	public static string NewPrefsFile()
	{
		return Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".json");
	}

	public static ScreenIds.Screens[] Screens()
	{
		return GameController.Instance.screenManager.canvas.GetComponentsInChildren<BaseScreen>().Select(it => it.screenId).ToArray();
	}

	public static T Screen<T>() where T : BaseScreen
	{
		return GameController.Instance.screenManager.canvas.GetComponentInChildren<T>();
	}

	/// <summary>Clicks the active object of that name under the UI canvas, as the host does.</summary>
	public static void Click(string name)
	{
		Transform target = GameController.Instance.screenManager.canvas.GetComponentsInChildren<Transform>().First(it => it.name == name);
		Player.Click(target.gameObject);
		Player.Run(0.1f);
	}

	public static void Key(KeyCode key)
	{
		Player.Key(key);
		Player.Run(0.1f);
	}
}
