/*
 * Plays the workers' ticket minigame on level 3 through its Flash display tree. Open drives the
 * bus to stop a, clicks board and finds the one scene under the stage root. Pocket and Frames turn
 * live coin clips and a worker's coin list into comparable frame numbers, and Pay drags one
 * matching coin onto the cash machine. The tests cover paying the exact price, overpaying and
 * getting every coin back, finishing the line and going back to the bus, and the first-run
 * tutorial. Three tests save the tutor flag beforehand; the fourth leaves it unset and checks that
 * the tutorial saves it.
 */
using System.Collections.Generic;
using System.Linq;
using Data.Passangers;
using FlashBundles;
using Flunity;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static PupilsBoardingTests;
using static ScreenIds.Screens;

/// <summary>
/// The workers' ticket game, opened from the board button at stop a of level 3 (two workers going
/// to b). Timelines are blank, so the pocket's coin slots all stand at its origin, over the cash
/// machine: the test stands the coin it pays with apart, as its slot in the art would.
/// </summary>
public class WorkersBoardingTests
{
	/// <summary>
	/// The same key is saved in setup and read back by the tutorial test.
	/// </summary>
	const string TUTOR = "WORKERS_MINIGAME_TUTOR";

	static McWorkersBoardingScene Open(Level level)
	{
		level.DriveTo(10);
		Game.Click("passangersBoardButton");
		// The stage root must hold exactly one container with exactly one boarding scene; Single
		// throws on none or several, which fails the test at once.
		return ((DisplayContainer)Object.FindObjectOfType<FlashStage>().root.children.Single()).children.OfType<McWorkersBoardingScene>().Single();
	}

	/// <summary>The coins in the pocket, by their frames, in the order they were dealt.</summary>
	static IEnumerable<int> Pocket(McWorkersBoardingScene scene)
	{
		// A coin clip's frame stands for its kind, so the frames give the pocket's contents as a
		// list of kinds.
		return scene.children.OfType<McCoins>().Select(it => it.currentFrame);
	}

	static IEnumerable<int> Frames(IEnumerable<WorkerPassangerCoins> coins)
	{
		// COINS_FRAMES_MAP turns each coin kind into its clip frame, so a worker's coin list
		// compares directly with Pocket.
		return coins.Select(it => WorkerPassanger.COINS_FRAMES_MAP[it]);
	}

	/// <summary>Drags the first pocket coin of that kind onto the cash machine.</summary>
	static void Pay(McWorkersBoardingScene scene, WorkerPassangerCoins coin)
	{
		// First throws if no coin of that kind is left in the pocket, so a test that pays a coin
		// twice fails here.
		McCoins clip = scene.children.OfType<McCoins>().First(it => it.currentFrame == WorkerPassanger.COINS_FRAMES_MAP[coin]);
		// Lifting the clip 400 units before the drag moves it off the shared origin, so the drag
		// picks up this coin alone.
		clip.position += new Vector2(0, 400);
		Drag(clip, At(scene.mcCashMachine));
	}

	[Fact]
	public void TooLittleWaitsTheExactPriceGivesTheTicketAndTheNextWorkerStepsUp()
	{
		Level level = Level.Play(3, user => PlayerPrefsX.SetBool(TUTOR, true), "workers");
		McWorkersBoardingScene scene = Open(level);
		Assert.Equal(new[] { SCREEN_INGAME, WORKERS_BOARDING_MINIGAME }, Game.Screens());
		WorkersBoardingMinigameData data = Game.Screen<EPopupBoardingWorkers>().data;
		// The level's price is 3 or 4, and the machine's screen shows it.
		Assert.InRange(data.ticketPrice, 3, 4);
		Assert.Equal(data.ticketPrice.ToString(), scene.mcScreen.txtPrice.text);
		// The last in the line stands at the front.
		WorkerPassanger worker = data.bordingPassangers[1];
		// The pocket is dealt the front worker's coins in their listed order.
		Assert.Equal(Frames(worker.coins), Pocket(scene));
		List<WorkerPassangerCoins> price = worker.nessesaryCoins;
		Assert.Equal(data.ticketPrice, price.Sum(WorkerPassanger.GetCoinValue));

		// Two seconds after the first coin, the machine's sum shows that coin's value and the
		// pocket holds one coin less.
		Pay(scene, price[0]);
		Player.Run(2f);
		Assert.Equal(WorkerPassanger.GetCoinValue(price[0]).ToString(), scene.mcCashMachine.txtSum.text);
		Assert.Equal(worker.coins.Count - 1, Pocket(scene).Count());
		foreach (WorkerPassangerCoins coin in price.Skip(1))
		{
			Pay(scene, coin);
		}
		// Once the rest of the price is in, 1.5 s is enough for the ticket sound and for the
		// worker to move from the stop onto the bus.
		Player.Run(1.5f);
		Assert.Contains("ticket_bought", Sounds());
		Assert.Equal(new PassangerData[] { worker }, data.bordedPassangers);
		Assert.Contains(worker, level.bus.data.passangers);
		Assert.DoesNotContain(worker, level.stopA.GetAllPassangers());

		// A further 0.6 s lets the next worker step up: one worker clip is left in the pocket, the
		// pocket holds worker 0's coins and the sum is back at "0".
		Player.Run(0.6f);
		Assert.Single(scene.mcPoket.children.OfType<McWorkers>());
		Assert.Equal(Frames(data.bordingPassangers[0].coins), Pocket(scene));
		Assert.Equal("0", scene.mcCashMachine.txtSum.text);
	}

	[Fact]
	public void TooMuchThrowsEveryCoinBack()
	{
		Level level = Level.Play(3, user => PlayerPrefsX.SetBool(TUTOR, true), "workers");
		McWorkersBoardingScene scene = Open(level);
		WorkersBoardingMinigameData data = Game.Screen<EPopupBoardingWorkers>().data;
		WorkerPassanger worker = data.bordingPassangers[1];
		foreach (WorkerPassangerCoins coin in worker.coins)
		{
			Pay(scene, coin);
		}
		Assert.Empty(Pocket(scene));
		Player.Run(1.5f);
		Assert.Contains("ticket_lost", Sounds());
		// Coins come back about 0.6 s apart, plus a 0.3 s margin; four coins, for example, need
		// 2.7 s. The order they land in may differ from the order they were dealt, so both sides
		// are sorted before the comparison.
		Player.Run(0.6f * worker.coins.Count + 0.3f);
		Assert.Contains("coin_back", Sounds());
		Assert.Equal(Frames(worker.coins).OrderBy(it => it), Pocket(scene).OrderBy(it => it));
		Assert.Equal("0", scene.mcCashMachine.txtSum.text);
		Assert.Empty(data.bordedPassangers);

		// After the refund, the same worker can still pay the exact price and board.
		foreach (WorkerPassangerCoins coin in worker.nessesaryCoins)
		{
			Pay(scene, coin);
		}
		Player.Run(1.5f);
		Assert.Equal(new PassangerData[] { worker }, data.bordedPassangers);
	}

	[Fact]
	public void TheLastTicketWinsAndBackGivesTheBusBack()
	{
		Level level = Level.Play(3, user => PlayerPrefsX.SetBool(TUTOR, true), "workers");
		McWorkersBoardingScene scene = Open(level);
		WorkersBoardingMinigameData data = Game.Screen<EPopupBoardingWorkers>().data;
		Animation hint = Game.Screen<EPopupBoardingWorkers>().btnBack.GetComponent<Animation>();
		// The hint gets a named one-second clip so isPlaying can be observed; it must stay off
		// until the last ticket is bought.
		hint.clip = new AnimationClip { name = "BtnTipAnim", seconds = 1f };
		string output = Game.Output(() =>
		{
			// Reversing serves index 1, the front worker, first. Each 2.1 s covers the 1.5 s
			// ticket and the 0.6 s step-up.
			foreach (WorkerPassanger worker in data.bordingPassangers.AsEnumerable().Reverse())
			{
				Assert.False(hint.isPlaying);
				foreach (WorkerPassangerCoins coin in worker.nessesaryCoins)
				{
					Pay(scene, coin);
				}
				Player.Run(2.1f);
			}
		});
		Assert.Contains("[analytics] MINIGAME_COMPLETE {\"name\":\"WORKERS\"}", output);
		Assert.Contains("minigame_wining", Sounds());
		Assert.True(hint.isPlaying);
		Assert.Empty(Pocket(scene));

		// Counting onSelect shows that going back selects the bus exactly once, with both workers
		// on board.
		int selected = 0;
		level.bus.car.onSelect += () => selected++;
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
		Assert.Equal(2, level.bus.data.passangers.Count);
		Assert.True(GameController.Instance.location.GetUiVisible());
		Assert.Equal(1, selected);
	}

	[Fact]
	public void TheWorkersTutorialShowsItsTextOnTheFirstGame()
	{
		Level level = Level.Play(3, null, "workers");
		McWorkersBoardingScene scene = Open(level);
		WorkerPassanger worker = Game.Screen<EPopupBoardingWorkers>().data.bordingPassangers[1];
		// Without the saved flag, an info popup with the tutorial text opens over the minigame
		// within half a second.
		Player.Run(0.5f);
		Assert.Equal(new[] { SCREEN_INGAME, WORKERS_BOARDING_MINIGAME, INFO_POPUP }, Game.Screens());
		Assert.Equal("Pay for the tickets with the right coins", Game.Text("text"));
		Game.Click("btnClose");

		// The finger is the only sprite beside the scene. It moves within a second, is removed
		// once the price is paid, and the flag is then saved.
		FlashSprite finger = scene.parent.children.OfType<FlashSprite>().Single();
		Vector2 at = finger.position;
		Player.Run(1f);
		Assert.NotEqual(at, finger.position);
		foreach (WorkerPassangerCoins coin in worker.nessesaryCoins)
		{
			Pay(scene, coin);
		}
		Assert.Null(finger.parent);
		Assert.True(PlayerPrefsX.GetBool(TUTOR));
	}
}
