/*
 * Reaches the parental gate through the full-version popup on the level selection and checks
 * wrong, right and closed answers, and a two-digit answer.
 */
using Xunit;
using static ScreenIds.Screens;

public class ParentalGateTests
{
	static EPopupBuyFullVersion OpenGate()
	{
		Game.Start();
		Game.Click("btnPlay");
		// The first purchase click opens the buy popup; the second opens the gate over it.
		Game.Click("btnPurchase");
		Game.Click("btnPurchase");
		return Game.Screen<EPopupBuyFullVersion>();
	}

	[Fact]
	public void AWrongAnswerAsksAgainAndARightOneActs()
	{
		EPopupBuyFullVersion popup = OpenGate();
		Game.Type(Game.WrongGateAnswer());
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, BUY_FULL_VERSION_POPUP, PARENT_GATE_POPUP }, Game.Screens());
		// A wrong answer keeps the gate open and resets the typed answer to '0'.
		Assert.Equal("0", Game.Text("answerLabel"));
		Assert.True(popup.mainPanel.activeSelf);

		Game.Type(Game.GateAnswer());
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, BUY_FULL_VERSION_POPUP }, Game.Screens());
		Assert.False(popup.mainPanel.activeSelf);
	}

	[Fact]
	public void CloseLeavesWithoutActing()
	{
		EPopupBuyFullVersion popup = OpenGate();
		Game.Click("closeButton");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, BUY_FULL_VERSION_POPUP }, Game.Screens());
		Assert.True(popup.mainPanel.activeSelf);
	}

	[Fact]
	public void TenCanBeAnswered()
	{
		EPopupBuyFullVersion popup = OpenGate();
		// Wrong answers are typed until the gate's current answer is 10, capped at 1000 tries, so
		// that a two-digit answer gets typed.
		for (int i = 0; i < 1000 && Game.GateAnswer() != 10; i++)
		{
			Game.Type(Game.WrongGateAnswer());
		}
		Game.Type(10);
		Assert.False(popup.mainPanel.activeSelf);
	}
}
