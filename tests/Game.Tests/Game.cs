using System;
using System.IO;
using System.Linq;
using Engine.Abstract;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.StandIn;
using UnityEngine.UI;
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

	/// <summary>Clicks the active object of that name under the UI canvas (the topmost), as the host does.</summary>
	public static void Click(string name)
	{
		Transform target = GameController.Instance.screenManager.canvas.GetComponentsInChildren<Transform>().Last(it => it.name == name);
		Player.Click(target.gameObject);
		Player.Run(0.1f);
	}

	public static void Key(KeyCode key)
	{
		Player.Key(key);
		Player.Run(0.1f);
	}

	/// <summary>The text of the topmost active label of that name under the UI canvas.</summary>
	public static string Text(string name)
	{
		return GameController.Instance.screenManager.canvas.GetComponentsInChildren<Text>().Last(it => it.name == name).text;
	}

	/// <summary>The answer to the open parental gate's question ("7 X 7", "35 - 12"), worked out from its label.</summary>
	public static int GateAnswer()
	{
		string[] q = Text("questionLabel").Split(' ');
		int a = int.Parse(q[0]), b = int.Parse(q[2]);
		return q[1] == "+" ? a + b : q[1] == "-" ? a - b : a * b;
	}

	/// <summary>A wrong answer to the open parental gate's question, of as many digits as the right one.</summary>
	public static int WrongGateAnswer()
	{
		int answer = GateAnswer();
		return answer < 10 ? (answer + 1) % 10 : answer < 20 ? answer + 10 : answer - 10;
	}

	/// <summary>Types a number on the parental gate's digit buttons.</summary>
	public static void Type(int number)
	{
		foreach (char digit in number.ToString())
		{
			Click("Digit" + digit);
		}
	}

	/// <summary>
	/// Buys the full version from the main menu as a player does, the store stand-in answering paid:
	/// level selection's purchase, the popup's purchase and the parental gate, then back to the menu.
	/// </summary>
	public static void BuyFullVersion()
	{
		UnityPurchasing.AnswerPaid();
		Click("btnPlay");
		Click("btnPurchase");
		Click("btnPurchase");
		Type(GateAnswer());
		Click("btnBack");
		Click("btnBack");
	}

	/// <summary>What the game writes to standard output while the action runs.</summary>
	public static string Output(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(before);
		}
		return output.ToString();
	}
}
