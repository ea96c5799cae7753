/*
 * Names every screen and popup. Each member's StringValue is the Resources path that
 * ScreenManager.GetScreen loads the prefab from, and ScreenManager treats NULL as no screen.
 */
using UnityEngine;
using StringEnums;

public sealed class ScreenIds
{
		public enum Screens
		{
				/// <summary>
				/// NULL must stay the first member because it is the enum's default value.
				/// ClosePopup's LastOrDefault search yields it when an id is not listed, and
				/// ShowScreen returns null for it.
				/// </summary>
				[StringValue("null")] NULL,
				[StringValue("Screens/ScreenLoader")] SCREEN_LOADER,
				[StringValue("Screens/ScreenPreloaderBar")] SCREEN_PRELOADER,
				[StringValue("Screens/ScreenProfile")] SCREEN_PROFILE_POP_UP,
				[StringValue("Screens/ScreenMainMenu")] SCREEN_MAIN_MENU,
				[StringValue("Screens/ScreenLevelSelection")] SCREEN_LEVEL_SELECTION,
				[StringValue("Screens/ScreenBusMarket")] SCREEN_BUS_MARKET,
				[StringValue("Screens/ScreenOptions")] SCREEN_OPTIONS,
				[StringValue("Screens/ScreenShop")] SCREEN_SHOP,
				[StringValue("Screens/ScreenIngame")] SCREEN_INGAME,
				[StringValue("Screens/ScreenSummary")] SCREEN_SUMMARY,
				[StringValue("Screens/ScreenExit")] SCREEN_EXIT_POP_UP,
				[StringValue("Screens/PopupBoardingPupils")] PUPILS_BOARDING_MINIGAME,
				[StringValue("Screens/PopupGasStation")] GAS_STATION_POP_UP,
				[StringValue("Screens/PopupBoardingWorkers")] WORKERS_BOARDING_MINIGAME,
				[StringValue("Screens/PopupBoardingLumberjacks")] WORKERS_LUMBERJACKS_MINIGAME,
				[StringValue("Screens/PopupPurchaseFullVersion")] BUY_FULL_VERSION_POPUP,
				[StringValue("Screens/PopupAd")] ADVERTISEMENT_POPUP,
				[StringValue("Screens/PopupFinal")] FINAL_DIALOG_POPUP,
				[StringValue("Screens/PopupParentalGate")] PARENT_GATE_POPUP,
				[StringValue("Screens/PopupRateApp")] RATE_US_POPUP,
				[StringValue("Screens/PopupInfo")] INFO_POPUP,
				[StringValue("Screens/PopupBuyBus")] BUY_BUS_POPUP,
				[StringValue("Screens/PopupNotEnoughtStars")] NOT_ENOUGHT_STARS_POPUP
		}
}
