/*
 * Carries a screen's id, the previous screen's id and custom data for BaseScreen.InitScreen; the
 * constructor takes the previous id first.
 */
using System;


/**
 * This class contains all screen data.
 */
public class ScreenData
{
	public System.Object screenData;
    public ScreenIds.Screens screenId;
    public ScreenIds.Screens prevScreenId;

    public ScreenData (ScreenIds.Screens pScreen, ScreenIds.Screens cScreen, System.Object data)
	{
        screenData = data;
        screenId = cScreen;
        prevScreenId = pScreen;

    }
}
