// The start: plays Unity's part for the game on the engine stand-in, and nothing more. It makes
// the GameController, loads the first scene as the game's first scene does, and runs frames,
// reading commands from standard input (click NAME, key NAME, wait SECONDS, quit) and printing the
// open screens and popups with their active buttons, toggles, other clickable objects and
// texts after each.
using System;
using System.Globalization;
using System.Linq;
using Engine.Abstract;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static class Program
{
	const string USAGE = "commands: click NAME, key NAME, wait SECONDS, quit";

	public static void Main()
	{
		GameController game = MonoSingleton<GameController>.Instance;
		game.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE, ScreenIds.Screens.SCREEN_MAIN_MENU, true);
		Player.Run(0.5f);
		Print(game);
		string line;
		while (!Player.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
			switch (words[0])
			{
				case "click":
					Transform target = game.screenManager.canvas.GetComponentsInChildren<Transform>().LastOrDefault(it => it.name == arg);
					if (target == null)
					{
						Console.WriteLine("no active object " + arg);
						continue;
					}
					Player.Click(target.gameObject);
					Player.Run(0.1f);
					break;
				case "key":
					KeyCode key;
					if (!Enum.TryParse(arg, true, out key) || !Enum.IsDefined(key))
					{
						Console.WriteLine(USAGE);
						continue;
					}
					Player.Key(key);
					Player.Run(0.1f);
					break;
				case "wait":
					float seconds;
					if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					{
						Console.WriteLine(USAGE);
						continue;
					}
					Player.Run(seconds);
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					Console.WriteLine(USAGE);
					continue;
			}
			if (!Player.quitRequested)
			{
				Print(game);
			}
		}
		Player.Quit();
	}

	static void Print(GameController game)
	{
		foreach (BaseScreen screen in game.screenManager.canvas.GetComponentsInChildren<BaseScreen>())
		{
			Console.WriteLine("[" + screen.screenId + "]");
			foreach (Selectable control in screen.GetComponentsInChildren<Selectable>())
			{
				Console.WriteLine("  " + (control is Toggle toggle ? "toggle " + control.name + (toggle.isOn ? " (on)" : " (off)") : "button " + control.name) + (control.interactable ? string.Empty : " (not interactable)"));
			}
			foreach (GameObject clickable in screen.GetComponentsInChildren<IPointerClickHandler>().Select(it => ((Component)it).gameObject).Distinct().Where(it => it.GetComponent<Selectable>() == null))
			{
				Console.WriteLine("  clickable " + clickable.name);
			}
			foreach (Text text in screen.GetComponentsInChildren<Text>())
			{
				Console.WriteLine("  text " + text.name + ": " + text.text);
			}
		}
	}
}
