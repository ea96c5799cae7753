/*
 * Exercises the bus market screen by starting a fresh game, clicking named buttons through the
 * Game helper and checking which screens are open. It also checks which skin child of the bus view
 * is active and which radio dot is lit. Star counts and tutorial flags are set on the UserInfo
 * after Start and before btnShop is clicked. Shown reads the market directly, so it only works
 * while the market is on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenIds.Screens;

public class BusMarketTests
{
	static EScreenBusMarket Market()
	{
		return Game.Screen<EScreenBusMarket>();
	}

	/// <summary>The skin on show, and the radio dot that is lit.</summary>
	static (string, int) Shown()
	{
		// Single throws unless exactly one child of the bus view is active, so each check also
		// proves that switching hid the previous skin.
		string skin = Market().bus.transform.Cast<Transform>().Single(it => it.gameObject.activeSelf).name;
		// FindIndex gives -1 when no dot is lit; dots are counted in hierarchy order, so skin n
		// pairs with index n - 1.
		return (skin, Market().GetComponentsInChildren<RadioControl>().ToList().FindIndex(it => it.enabledSprite.enabled));
	}

	[Fact]
	public void ShopCyclesTheElevenSkinsAndGoesBackToItsOpener()
	{
		Game.Start();
		Game.Click("btnShop");
		Assert.Equal(new[] { SCREEN_BUS_MARKET }, Game.Screens());
		Assert.Equal(("bus_skin_1", 0), Shown());
		// Left from the first of eleven skins wraps to the last, index 10.
		Game.Click("btnSwitchLeft");
		Assert.Equal(("bus_skin_11", 10), Shown());
		Game.Click("btnSwitchRight");
		// The first right wraps from skin 11 back to skin 1; the second steps on to skin 2.
		Game.Click("btnSwitchRight");
		Assert.Equal(("bus_skin_2", 1), Shown());
		Assert.Equal("5", Game.Text("costText"));
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_MAIN_MENU }, Game.Screens());

		// Opening the shop from level selection instead shows that Back returns to whichever
		// screen opened it.
		Game.Click("btnPlay");
		Game.Click("btnShop");
		Assert.Equal(new[] { SCREEN_BUS_MARKET }, Game.Screens());
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
	}

	[Fact]
	public void EnoughStarsBuyABusThatStaysSelected()
	{
		string prefs = Game.NewPrefsFile();
		UserInfo user = Game.Start(prefs).userInfo;
		// Marking the tip as shown keeps the buy-bus popup, which the last test opens, from
		// covering the buttons.
		user.buyBusTutorialShowed = true;
		user.starsCount = 7;
		Game.Click("btnShop");
		Game.Click("btnSwitchRight");
		Game.Click("btnBuyBus");
		Assert.True(user.IsSkinBought(BusSkinType.BUS_2));
		// 7 stars minus the cost of 5 shown for skin 2 in the first test leaves 2.
		Assert.Equal(2, user.starsCount);
		Assert.Equal("2", Game.Text("starCountText"));
		Assert.False(Market().btnBuyBus.gameObject.activeSelf);
		Game.Click("btnSelectBus");
		Assert.True(Market().selectedBusArrow.activeSelf);

		// Restarting on the same prefs file reloads the profile, so the choice must have been
		// saved.
		Assert.Equal(BusSkinType.BUS_2, Game.Start(prefs).userInfo.currentBusSkin);
	}

	[Fact]
	public void TooFewStarsALockedSkinAndTheComingSoonBusEachShowTheirPanel()
	{
		Game.Start().userInfo.SetLanguage("uk");
		Game.Click("btnShop");
		// Eight steps right from skin 1 land on skin 9, which a fresh profile cannot afford.
		for (int i = 0; i < 8; i++)
		{
			Game.Click("btnSwitchRight");
		}
		Assert.Equal("bus_skin_9", Shown().Item1);
		Game.Click("btnBuyBus");
		Assert.Equal(new[] { SCREEN_BUS_MARKET, NOT_ENOUGHT_STARS_POPUP }, Game.Screens());
		Assert.Equal("Недостатньо зірок", Game.Text("text"));
		Game.Click("btnClose");

		// Skin 10 shows the full-version panel, and skin 11 the coming-soon panel with every buy
		// and select control hidden.
		Game.Click("btnSwitchRight");
		Assert.True(Market().fullVersionPanel.activeSelf);
		Assert.False(Market().comingSoonPanel.activeSelf);
		Game.Click("btnSwitchRight");
		Assert.True(Market().comingSoonPanel.activeSelf);
		Assert.False(Market().fullVersionPanel.activeSelf || Market().btnBuyBus.gameObject.activeSelf || Market().btnSelectBus.gameObject.activeSelf || Market().selectedBusArrow.activeSelf);
	}

	[Fact]
	public void TheBuyBusTipOpensOnceWhenABusFirstBecomesAffordable()
	{
		// Five stars is exactly skin 2's cost, so opening the shop brings up the tip with skin 2
		// on show.
		Game.Start().userInfo.starsCount = 5;
		Game.Click("btnShop");
		Assert.Equal(new[] { SCREEN_BUS_MARKET, BUY_BUS_POPUP }, Game.Screens());
		Assert.Equal("bus_skin_2", Shown().Item1);
		Game.Click("btnExit");
		Game.Click("btnBack");
		// A second visit opens no tip, because it is shown only once.
		Game.Click("btnShop");
		Assert.Equal(new[] { SCREEN_BUS_MARKET }, Game.Screens());
	}
}
