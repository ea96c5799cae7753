using UnityEngine;
using UnityEngine.UI;

public class WorkersMinigameTutorial : Engine.Tutorial.LevelTutorialBase
{
    private const string WORKERS_MINIGAME_TUTOR = "WORKERS_MINIGAME_TUTOR";
    public Engine.Minigames.BoardingWorkerController passanger;
    public Engine.Minigames.PocketController pocket;
    [HideInInspector]
    public Vector2 dropPos;
    public Flunity.DisplayContainer tutorContainer;
    public Flunity.TextField text;

    public override void Init()
    {
        var actions = new Engine.Tutorial.TutorialActionsChain(WORKERS_MINIGAME_TUTOR);

        actions.actions.Enqueue(new Engine.Tutorial.WaitForSecondsAction(0.5f, this));
        actions.actions.Enqueue(new ShowInfoDialog(LanguageManager.Instance.GetTextValue("WorkersTutorialText")));
        var tutorHand = new Flunity.FlashSprite(FlashBundles.WorkersBoardingBundle.mcTutorialFinger);
        tutorHand.scaleXY = 1.5f;
        // dropPos is a Vector2 copied into the action here, so setting it after Init never reaches
        // this step.
        actions.actions.Enqueue(new Engine.Tutorial.BoardWorkerPassanger(passanger, pocket, dropPos, tutorHand, tutorContainer));
        tutorChains.Enqueue(actions);
        GetNextChain();
    }

    public void OnMinigameStart()
    {
        StartChain(WORKERS_MINIGAME_TUTOR);
    }
}
