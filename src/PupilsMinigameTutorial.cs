/*
 * Tutorial for the pupils minigame. Init queues a chain that waits half a second, shows a
 * localized dialog and demonstrates boarding a pupil, and OnMinigameStart starts it by name.
 */
using Engine.Tutorial;
using Engine.Minigames;
using Flunity;
using UnityEngine;

public class PupilsMinigameTutorial : LevelTutorialBase {
	private const string PUPILS_MINIGAME_TUTOR = "PUPILS_MINIGAME_TUTOR";
	public PupilBoardingController passanger;
	/// <summary>
	/// dropPos is copied into the boarding step when Init runs, so later changes to it do not reach
	/// that step.
	/// </summary>
	[HideInInspector]
	public Vector2 dropPos;
	
	public DisplayContainer tutorContainer;
	public SpriteResource tutorResource;
	public TextField text;
	
	public override void Init () {
		TutorialActionsChain chain = new TutorialActionsChain (PUPILS_MINIGAME_TUTOR);
		
		
		chain.actions.Enqueue (new WaitForSecondsAction (0.5f, this));
		
		chain.actions.Enqueue (new ShowInfoDialog (LanguageManager.Instance.GetTextValue("PupilsTutorialText")));
		
		chain.actions.Enqueue (new BoardPupilPassanger(passanger, dropPos, tutorContainer, tutorResource));

		tutorChains.Enqueue (chain);
		
		GetNextChain ();
	}

	public void OnMinigameStart () {
		StartChain (PUPILS_MINIGAME_TUTOR);
	}


}
