/*
 * Runs the full-version purchase from level selection through the buy popup and the parental gate.
 * Without UnityPurchasing.AnswerPaid the store call ends on the fail panel. With it, the purchase
 * succeeds, opens the next levels and survives a restart on the same prefs file.
 */
using UnityEngine.Purchasing;
using Xunit;
using static ScreenIds.Screens;

public class FullVersionTests
{
	[Fact]
	public void ALockedLevelOffersThePurchaseWhichTheUnpaidStoreFails()
	{
		UserInfo user = Game.Start().userInfo;
		Game.Click("btnPlay");
		// A fresh profile has level 4 locked, so clicking it opens the purchase popup instead of
		// loading.
		Game.Click("Level4");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, BUY_FULL_VERSION_POPUP }, Game.Screens());
		Game.Click("btnPurchase");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION, BUY_FULL_VERSION_POPUP, PARENT_GATE_POPUP }, Game.Screens());
		Game.Type(Game.GateAnswer());
		EPopupBuyFullVersion popup = Game.Screen<EPopupBuyFullVersion>();
		Assert.True(popup.failPanel.activeSelf);
		Assert.False(popup.mainPanel.activeSelf || popup.succesPanel.activeSelf || popup.loading.activeSelf);
		Assert.False(user.isFullVersion);

		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_LEVEL_SELECTION }, Game.Screens());
	}

	[Fact]
	public void APaidPurchaseUnlocksLevelsFourToNineForGood()
	{
		string prefs = Game.NewPrefsFile();
		UserInfo user = Game.Start(prefs).userInfo;
		user.completedLevels = 3;
		// Matching the rated version keeps the rate-us popup, which three completed levels would
		// open, off level selection.
		user.lastRateAppVersion = user.appVersion;
		UnityPurchasing.AnswerPaid();
		Game.Click("btnPlay");
		// The first click hits level selection's purchase button, and the second hits the popup's.
		Game.Click("btnPurchase");
		Game.Click("btnPurchase");
		Game.Type(Game.GateAnswer());
		Assert.True(Game.Screen<EPopupBuyFullVersion>().succesPanel.activeSelf);
		Assert.True(user.isFullVersion);
		EScreenLevelSelection levels = Game.Screen<EScreenLevelSelection>();
		// Index 3 is level 4, the one after the three completed, now open instead of locked.
		Assert.Equal(LevelButtonState.LAST_OPENED, levels.levelButtons[3].state);
		Assert.False(levels.purchasePanel.activeSelf || levels.btnPurchase.gameObject.activeSelf);

		Assert.True(Game.Start(prefs).userInfo.IsLevelAvaliable(9));
	}
}
