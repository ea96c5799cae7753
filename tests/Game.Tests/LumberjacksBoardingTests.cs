/*
 * Drives the lumberjacks' shapes game with pointer input. Open starts level 5 with the full
 * version bought and the tutorial flag set as asked, then drives to stop a and finds the game
 * scene on the Flash stage. Pieces, Top, Outline and TurnButton read the board panel and the
 * current form by child order and type. Press, and the Drag and At helpers taken from
 * PupilsBoardingTests, turn those clips into screen presses. Fill solves a form by dropping the
 * top piece on its outline until the panel is empty, and BoardAll repeats that for up to eight
 * forms; StopsTests uses BoardAll on the final level.
 */
using System.Collections.Generic;
using System.Linq;
using Data.Passangers;
using Engine.Minigames;
using FlashBundles;
using Flunity;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static PupilsBoardingTests;
using static ScreenIds.Screens;

/// <summary>
/// The lumberjacks' shapes game, opened from the board button at stop a of level 5 (two
/// lumberjacks going to b). Timelines are blank, so a form's outlines all stand at its origin,
/// turned 0, and the two shown pieces stand on one spot, the later one on top; the buttons' art
/// gets the size of its background.
/// </summary>
public class LumberjacksBoardingTests
{
	/// <summary>
	/// PlayerPrefs key whose bool marks the lumberjacks' tutorial as done; it is written before the
	/// level runs, so the tutorial is skipped or shown.
	/// </summary>
	const string TUTOR = "LUMBERJACKS_MINIGAME_TUTOR";

	/// <summary>
	/// The level's setup buys the full version and stores tutorDone under TUTOR before play starts.
	/// The default true skips the tutorial; false lets it show, as the tutorial test needs.
	/// </summary>
	static McLumberjackBoardingScene Open(bool tutorDone = true)
	{
		Level level = Level.Play(5, user => { Game.BuyFullVersion(); PlayerPrefsX.SetBool(TUTOR, tutorDone); }, "lumberjacks");
		level.DriveTo(10);
		return OpenHere();
	}

	/// <summary>Opens the game from the board button at the bus's stop.</summary>
	static McLumberjackBoardingScene OpenHere()
	{
		Game.Click("passangersBoardButton");
		// The stage root must hold exactly one container, and that container exactly one
		// lumberjacks scene; Single throws otherwise, so a stray second screen fails here.
		return ((DisplayContainer)Object.FindObjectOfType<FlashStage>().root.children.Single()).children.OfType<McLumberjackBoardingScene>().Single();
	}

	/// <summary>
	/// Returns null once no form is shown, which is how BoardAll and the winning test tell that the
	/// last lumberjack has boarded.
	/// </summary>
	static LumberjackFiguresForm Form(McLumberjackBoardingScene scene)
	{
		return scene.mcFormScreen.children.OfType<LumberjackFiguresForm>().SingleOrDefault();
	}

	/// <summary>The pieces left on the panel, in the order they were made.</summary>
	static List<MovieClip> Pieces(McLumberjackBoardingScene scene)
	{
		// Pieces are told from the panel's other children by '/figures/' in their resource path.
		// Hidden pieces are kept, so the list covers the whole queue, not just the two shown.
		return scene.mcBoardPanel.children.OfType<MovieClip>().Where(it => it.res.path.Contains("/figures/")).ToList();
	}

	static MovieClip Top(McLumberjackBoardingScene scene)
	{
		// The two shown pieces share one spot and the later one is drawn over the other, so the
		// last visible piece is the one a press there grabs. Last throws when none is visible.
		return Pieces(scene).Last(it => it.visible);
	}

	/// <summary>The rotation button made just after the piece.</summary>
	static DisplayContainer TurnButton(McLumberjackBoardingScene scene, MovieClip piece)
	{
		List<DisplayObject> children = scene.mcBoardPanel.children.ToList();
		// Relies on the panel adding each piece's button as its very next child; the cast throws
		// if that child is not a container.
		return (DisplayContainer)children[children.IndexOf(piece) + 1];
	}

	static MovieClip Outline(McLumberjackBoardingScene scene, MovieClip piece)
	{
		// Matches by runtime type, so each figure type may occur only once in a form; Single
		// throws on a repeat.
		return Form(scene).children.OfType<MovieClip>().Single(it => it.GetType() == piece.GetType());
	}

	/// <summary>
	/// The first child gets a 100 by 100 size anchored at its middle, which gives the blank art a
	/// hit area centred on the button. The pointer then goes down and up at that centre, with one
	/// frame after each step, and y is flipped from stage space to screen space.
	/// </summary>
	static void Press(DisplayContainer button)
	{
		button.children.First().size = new Vector2(100, 100);
		button.children.First().anchor = new Vector2(50, 50);
		Vector2 center = button.GetGlobalBounds().center;
		Player.Pointer(new Vector3(center.x, Screen.height - center.y), true);
		Player.Frame();
		Player.Pointer(new Vector3(center.x, Screen.height - center.y), false);
		Player.Frame();
	}

	static void Fill(McLumberjackBoardingScene scene)
	{
		// Each correct drop takes a piece off the panel, so the count falls by one per pass.
		// Pieces stay at their starting turn of 0, which matches the outlines, so no turning is
		// needed.
		while (Pieces(scene).Count > 0)
		{
			MovieClip piece = Top(scene);
			Drag(piece, At(Outline(scene, piece)));
		}
	}

	/// <summary>Opens the game at the bus's stop, fills a form for each lumberjack and goes back.</summary>
	internal static void BoardAll()
	{
		McLumberjackBoardingScene scene = OpenHere();
		// The loop stops when no form is left, or after eight forms. The 0.7 s run after each fill
		// lets the solved form board its lumberjack and bring the next one.
		for (int i = 0; i < 8 && Form(scene) != null; i++)
		{
			Fill(scene);
			Player.Run(0.7f);
		}
		Game.Click("btnBack");
	}

	[Fact]
	public void APieceFillsItsOutlineOnlyAtTheRightTurnAndPlace()
	{
		McLumberjackBoardingScene scene = Open();
		Assert.Equal(new[] { SCREEN_INGAME, WORKERS_LUMBERJACKS_MINIGAME }, Game.Screens());
		LumberjackFiguresForm form = Form(scene);
		Assert.Contains(form.data, LumberjackFiguresForm.forms);
		// The panel makes one piece per figure of the form, in the form's order, so the piece type
		// names line up with the figure types.
		Assert.Equal(form.data.figures.Select(it => it.type), Pieces(scene).Select(it => it.GetType().Name));
		Assert.Equal(2, Pieces(scene).Count(it => it.visible));

		MovieClip piece = Top(scene);
		MovieClip outline = Outline(scene, piece);
		// One press turns the piece a quarter turn, from 0 to π/2, away from the outline's turn.
		Press(TurnButton(scene, piece));
		Assert.Equal(Mathf.PI / 2, piece.rotation, 4);
		Assert.Contains("figure_rotate", Sounds());
		// A drop on the outline at the wrong turn is refused with 'fuel_no'. The 0.6 s run lets
		// the piece settle back before the next drag.
		Drag(piece, At(outline));
		Assert.Contains("fuel_no", Sounds());
		Player.Run(0.6f);
		// Three more quarter turns make four in all, a full turn, which brings the piece back to
		// the outline's turn.
		for (int i = 0; i < 3; i++)
		{
			Press(TurnButton(scene, piece));
		}
		// Sixty pixels off the outline is too far: the drop is refused and the outline stays on
		// its silhouette frame.
		Drag(piece, At(outline) + new Vector3(0, 60));
		// Frame 1 shows the silhouette, frame 0 the full figure.
		Assert.Equal(1, outline.currentFrame);
		Player.Run(0.6f);

		// The fitted piece leaves the panel. The queue shrinks by one, and the next piece is shown
		// so that two stay visible.
		Drag(piece, At(outline));
		Assert.Equal(0, outline.currentFrame);
		Assert.Null(piece.parent);
		Assert.Contains("click", Sounds());
		Assert.Equal(form.data.figures.Count - 1, Pieces(scene).Count);
		Assert.Equal(2, Pieces(scene).Count(it => it.visible));
	}

	[Fact]
	public void AFilledFormBoardsTheLumberjackAndBringsTheNextTheLastOneWins()
	{
		McLumberjackBoardingScene scene = Open();
		LumberjackBoardingMinigameData data = Game.Screen<EPopupBoardingLumberjacks>().data;
		Animation hint = Game.Screen<EPopupBoardingLumberjacks>().btnBack.GetComponent<Animation>();
		// Gives the back button's hint a one-second clip so that whether it plays can be checked.
		hint.clip = new AnimationClip { name = "BtnTipAnim", seconds = 1f };
		LumberjackFiguresForm form = Form(scene);
		Fill(scene);
		Assert.Contains("form_solved", Sounds());
		// Right after the last piece the solved form is still shown; the lumberjack boards only
		// once 0.7 s have run.
		Assert.Same(form, Form(scene));
		Assert.Empty(data.bordedPassangers);
		Player.Run(0.7f);
		// The first lumberjack to board is the second one in bordingPassangers, and it lands on
		// the bus's passenger list.
		Assert.Equal(new PassangerData[] { data.bordingPassangers[1] }, data.bordedPassangers);
		Assert.Contains(data.bordingPassangers[1], GameController.Instance.location.bus.data.passangers);
		Assert.NotSame(form, Form(scene));
		Assert.NotEmpty(Pieces(scene));
		Assert.Single(scene.mcBoardPanel.children.OfType<McLumberjacks>());

		// Output gathers what the game prints while the second form is filled, which includes the
		// analytics event for the win.
		string output = Game.Output(() =>
		{
			Fill(scene);
			Assert.False(hint.isPlaying);
			Player.Run(0.7f);
		});
		Assert.Contains("[analytics] MINIGAME_COMPLETE {\"name\":\"LUMBERJACKS\"}", output);
		Assert.Contains("minigame_wining", Sounds());
		Assert.True(hint.isPlaying);
		// With both lumberjacks boarded, no form and no lumberjacks clip remain.
		Assert.Null(Form(scene));
		Assert.Empty(scene.mcBoardPanel.children.OfType<McLumberjacks>());

		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_INGAME }, Game.Screens());
		// Back closes the game and leaves the two boarded lumberjacks on the bus.
		Assert.Equal(2, GameController.Instance.location.bus.data.passangers.Count);
	}

	[Fact]
	public void TheScrollButtonsPageThroughThePieces()
	{
		McLumberjackBoardingScene scene = Open();
		LumberjackBoadPanel panel = scene.mcBoardPanel;
		List<MovieClip> pieces = Pieces(scene);
		Assert.True(panel.btn_up.visible && panel.btn_down.visible);
		// Where the art stands them, apart.
		panel.btn_up.y = -300;
		panel.btn_down.y = 300;
		Assert.Equal(pieces.Take(2), pieces.Where(it => it.visible));
		// Up moves the two-piece window forward by one and plays the rotate sound.
		Press(panel.btn_up);
		Assert.Equal(pieces.Skip(1).Take(2), pieces.Where(it => it.visible));
		Assert.Contains("figure_rotate", Sounds());
		// From start 1, down goes to 0 and then wraps to the last piece, so the last and the first
		// are shown, listed in child order.
		Press(panel.btn_down);
		Press(panel.btn_down);
		Assert.Equal(new[] { pieces.First(), pieces.Last() }, pieces.Where(it => it.visible));
	}

	[Fact]
	public void TheLumberjacksTutorialShowsItsTextOnTheFirstGame()
	{
		McLumberjackBoardingScene scene = Open(false);
		// The tutorial's text popup comes up within half a second.
		Player.Run(0.5f);
		Assert.Equal(new[] { SCREEN_INGAME, WORKERS_LUMBERJACKS_MINIGAME, INFO_POPUP }, Game.Screens());
		Assert.Equal("Fill the shape with the figures", Game.Text("text"));
		Game.Click("btnClose");

		// The hint finger is a sprite placed beside the scene in its parent, and it moves by
		// itself while the tutorial runs.
		FlashSprite finger = scene.parent.children.OfType<FlashSprite>().Single();
		Vector2 at = finger.position;
		Player.Run(1f);
		Assert.NotEqual(at, finger.position);
		List<MovieClip> pieces = Pieces(scene);
		scene.mcBoardPanel.btn_up.y = -300;
		// Scrolling is held while the tutorial runs, so the first two pieces stay shown.
		Press(scene.mcBoardPanel.btn_up);
		Assert.Equal(pieces.Take(2), pieces.Where(it => it.visible));

		// The hint leads the first shown piece, under the second: the test stands that one apart.
		while (Pieces(scene).Count > 0)
		{
			List<MovieClip> shown = Pieces(scene).Where(it => it.visible).ToList();
			shown.Last().position += new Vector2(0, 300);
			Drag(shown[0], At(Outline(scene, shown[0])));
		}
		// Once the tutorial form is solved, the finger is removed, TUTOR is stored as done and up
		// scrolls the next form's pieces again.
		Player.Run(0.7f);
		Assert.Null(finger.parent);
		Assert.True(PlayerPrefsX.GetBool(TUTOR));
		Press(scene.mcBoardPanel.btn_up);
		Assert.Equal(Pieces(scene).Skip(1).Take(2), Pieces(scene).Where(it => it.visible));
	}
}
