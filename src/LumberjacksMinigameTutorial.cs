/*
 * Tutorial for the lumberjack minigame. Init builds one chain and makes it current, and
 * OnMinigameStart starts it later by name. The chain waits half a second and shows a localized
 * info dialog. It then demonstrates boarding with a finger sprite and a click clip, both scaled
 * 1.5, while form switching is disabled.
 */
using Flunity;
using Engine.Tutorial;
using Engine.Minigames;
using UnityEngine;

public class LumberjacksMinigameTutorial : LevelTutorialBase {
	private const string LUMBERJACKS_MINIGAME_TUTOR = "LUMBERJACKS_MINIGAME_TUTOR";
	public BoardingLumberjackController passanger;
	/// <summary>
	/// Hidden from the inspector yet read in Init, so it has to be assigned from code before Init
	/// runs.
	/// </summary>
	[HideInInspector]
	public LumberjacksBoardingPanel panel;
	
	public DisplayContainer tutorContainer;
	public TextField text;
	
	public override void Init () {
		FlashSprite mcTutorialFinger = new FlashSprite(FlashBundles.LumberjackBoardingBundle.mcTutorialFinger);
		mcTutorialFinger.scaleXY = 1.5f;
		
		MovieClip mcTutorialClick = new MovieClip(FlashBundles.LumberjackBoardingBundle.McTutorialClick);
		mcTutorialClick.scaleXY = 1.5f;
		
		TutorialActionsChain chain = new TutorialActionsChain (LUMBERJACKS_MINIGAME_TUTOR);
		
		chain.actions.Enqueue (new WaitForSecondsAction (0.5f, this));
		chain.actions.Enqueue (new ShowInfoDialog (LanguageManager.Instance.GetTextValue("LumberjacksTutorialText")));
		chain.actions.Enqueue (new BoolValueChange (panel.SetSwitchFormsEnabled, false));
		chain.actions.Enqueue (new BoardLumbrejackPassanger (passanger, panel, mcTutorialFinger, mcTutorialClick, tutorContainer));
		chain.actions.Enqueue (new BoolValueChange (panel.SetSwitchFormsEnabled, true));
		
		tutorChains.Enqueue (chain);
		
		GetNextChain ();
	}

	public void OnMinigameStart () {
		StartChain (LUMBERJACKS_MINIGAME_TUTOR);
	}


}
