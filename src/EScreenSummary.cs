/*
 * Level summary popup. OnAdd builds one task panel per delivery task and one star icon per
 * location star plus one for completing the level, shows the bus passengers and the star total,
 * and awards stars once when the level is complete. TryPlayLevelComplete runs on open and after
 * each task panel's completion animation. Once every task is completed and shown,
 * PlayLevelComplete animates the panels one by one, adds the completion star and updates the
 * counters. Closing a completed level routes to the final dialog, the bus market or level
 * selection.
 */
using System.Collections;
using System.Collections.Generic;

using Engine.Abstract;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class EScreenSummary : BaseScreen
{
    /// <summary>
    /// The extra star for finishing the level, counted both in the star icons and in the awarded
    /// total.
    /// </summary>
    const int STARS_FOR_LEVEL_COMPLETE = 1;

    public Button btnMenu;
    public GameObject taskPanelContainer;
    public GameObject taskPanelPref;
    public GameObject starPref;
    public Transform starContainer;
    public PassangerVisualisationPanel busPanel;
    public List<OneStepTaskIcon> oneStepTaskPanels = new List<OneStepTaskIcon>();
    public Text levelNumLabel;

    public StarsPanelController starPanel;

    /// <summary>
    /// Created in OnAdd for the location's delivery tasks; oneStepTaskPanels come from the
    /// inspector, and only entries with active set take part.
    /// </summary>
    List<TaskPanelController> _deliverTaskPanels = new List<TaskPanelController>();

    List<LocationStarController> _stars = new List<LocationStarController>();

    /// <summary>
    /// The total shown in starPanel through TotalStarsCountGetter. It is read from userInfo before
    /// this visit's award and raised later by PlayLevelComplete, so the panel animates the
    /// increase.
    /// </summary>
    private int _totalStarsCount;

    /// <summary>
    /// Set when PlayLevelComplete finishes; OnClose stops _levelCompleteRoutine only while this is
    /// false.
    /// </summary>
    bool _completeAnimPlayed;
    Coroutine _levelCompleteRoutine;

    protected override void OnReady()
    {
        for (int i = 0; i < _deliverTaskPanels.Count; i++)
        {
            _deliverTaskPanels[i].Refresh();
        }

        for (int i = 0; i < oneStepTaskPanels.Count; i++)
        {
            var ost = oneStepTaskPanels[i];
            if(ost.active)
            {
                ost.Refresh();
            }
        }

        base.OnReady();
    }

    protected override void OnAdd()
    {
        
        for (int i = 0; i < MonoSingleton<GameController>.Instance.location.data.deliveryTasks.Count; i++)
        {
            var task = MonoSingleton<GameController>.Instance.location.data.deliveryTasks[i];
            var taskPanel = Instantiate(taskPanelPref, taskPanelContainer.transform, false);
            taskPanel.transform.localPosition = Vector3.zero;
            taskPanel.transform.localScale = Vector3.one;

            var tpc = taskPanel.GetComponent<TaskPanelController> ();

            // The arrow tables are indexed first by the number of delivery tasks and then by the
            // task's position, so each task count has its own arrow layout.
            var fromArrowDirection = TaskPanelController.fromArrowDirections[MonoSingleton<GameController>.Instance.location.data.deliveryTasks.Count][i];
            var toArrowDirection = TaskPanelController.toArrowDirections[MonoSingleton<GameController>.Instance.location.data.deliveryTasks.Count][i];

            tpc.Init(task, fromArrowDirection, toArrowDirection);

            // Set inside the loop, so the label is filled only when the location has at least one
            // delivery task.
            levelNumLabel.text = string.Format(LanguageManager.Instance.GetTextValue("Location.Level"), MonoSingleton<GameController>.Instance.location.data.levelID);

            _deliverTaskPanels.Add(tpc);
        }

        CreateLocationStarsPanel();
        RefreshLocationStarsPanel();

        busPanel.Init(MonoSingleton<GameController>.Instance.location.bus.data.currentPassangersCount, MonoSingleton<GameController>.Instance.location.bus.CurrentPassangerType()); 
        busPanel.passangersCount = MonoSingleton<GameController>.Instance.location.bus.data.currentPassangersCount;

        RegisterButton(btnMenu, OnMenuButtonClick);

        // Checked once on open, before the handlers are added, in case every task has already
        // shown its completion.
        TryPlayLevelComplete();
        RegisterForTaskCompleteAnimationFinish();

        _totalStarsCount = MonoSingleton<GameController>.Instance.userInfo.starsCount;

        starPanel.countGetter = TotalStarsCountGetter;
        starPanel.Refresh();

        // completeStarsAdded makes this award happen once per location even if the summary is
        // reopened. The award is starsCollected plus the completion star: with 2 collected, 3 are
        // added, matching the 3 that PlayLevelComplete later adds to the shown total after its
        // increment.
        if(MonoSingleton<GameController>.Instance.location.IsLevelComplete() && !MonoSingleton<GameController>.Instance.location.completeStarsAdded) {
            MonoSingleton<GameController>.Instance.userInfo.starsCount += MonoSingleton<GameController>.Instance.location.starsCollected + STARS_FOR_LEVEL_COMPLETE;
            MonoSingleton<GameController>.Instance.location.completeStarsAdded = true;

            var tag = "LEVEL_COMPLETE";

            var param = new Dictionary<string, object>();
            param.Add("levelNum", MonoSingleton<GameController>.Instance.location.data.levelID);

            Analytics.CustomEvent(tag, param);
        }

        UpdatePanels();

        base.OnAdd();
    }

    private void UpdatePanels() {
        foreach(TaskPanelController panel in _deliverTaskPanels) {
            if(panel.task.completeShowed) {
                panel.Refresh();
            }
        }

        foreach(OneStepTaskIcon panel in oneStepTaskPanels) {
            if(panel.active && panel.task.completeShowed) {
                panel.Refresh();
            }
        }
    }

    int TotalStarsCountGetter()
    {
        return _totalStarsCount;
    }

    void CreateLocationStarsPanel()
    {
        // One icon per location star plus one for completion; with 2 location stars, 3 icons are
        // made.
        for (int i = 0; i < MonoSingleton<GameController>.Instance.location.data.TotalLocationStarsCount() + STARS_FOR_LEVEL_COMPLETE; i++)
        {
            var star = Instantiate(starPref, starContainer, false);
            _stars.Add(star.GetComponent<LocationStarController> ());
        }
    }

    void RefreshLocationStarsPanel()
    {
        for (int i = 0; i < _stars.Count; i++)
        {
            // The first starsCollected icons are full; with 3 icons and 1 collected, only the
            // first is full.
            _stars[i].full = i < MonoSingleton<GameController>.Instance.location.starsCollected;
        }
    }

    protected override void OnClose()
    {
        if(MonoSingleton<GameController>.Instance.location.IsLevelComplete()) {
            // Stops the reward animation if the popup closes before it ends.
            if(!_completeAnimPlayed && _levelCompleteRoutine != null) {
                StopCoroutine(_levelCompleteRoutine);
            }

            // With 9 levels completed and the user's completeStarsAdded unset, the final dialog
            // opens without the location being destroyed here. Otherwise the location is destroyed
            // and the main menu scene loads the bus market, if the buy-bus tutorial is unshown and
            // stars suffice, or else level selection.
            if(MonoSingleton<GameController>.Instance.userInfo.completedLevels == 9 && !MonoSingleton<GameController>.Instance.userInfo.completeStarsAdded) {
                MonoSingleton<GameController>.Instance.screenManager.ShowPopup(ScreenIds.Screens.FINAL_DIALOG_POPUP);
            }
            else if(!MonoSingleton<GameController>.Instance.userInfo.buyBusTutorialShowed && MonoSingleton<GameController>.Instance.userInfo.StarsEnoughtToBuyBus()) {
                MonoSingleton<GameController>.Instance.location.Destroy();
                MonoSingleton<GameController>.Instance.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE, ScreenIds.Screens.SCREEN_BUS_MARKET, false);
            }
            else {
                MonoSingleton<GameController>.Instance.location.Destroy();
                MonoSingleton<GameController>.Instance.sceneManager.Load(SceneManager.Scenes.MAIN_MENU_SCENE, ScreenIds.Screens.SCREEN_LEVEL_SELECTION, false);
            }
        }

        UnregisterForTaskCompleteAnimationFinish();

        base.OnClose();
    }

    void RegisterForTaskCompleteAnimationFinish()
    {
        foreach(TaskPanelController panel in _deliverTaskPanels) {
            panel.completeShowed += TryPlayLevelComplete;
        }

        for(int i = 0; i < oneStepTaskPanels.Count; i++)
        {
            var ost = oneStepTaskPanels[i];

            if(ost.active)
            {
                ost.completeShowed += TryPlayLevelComplete;
            }
        }
    }

    void UnregisterForTaskCompleteAnimationFinish()
    {
        foreach(TaskPanelController panel in _deliverTaskPanels) {
            panel.completeShowed -= TryPlayLevelComplete;
        }

        for(int i = 0; i < oneStepTaskPanels.Count; i++)
        {
            var ost = oneStepTaskPanels[i];

            if(ost.active)
            {
                ost.completeShowed -= TryPlayLevelComplete;
            }
        }
    }

    void TryPlayLevelComplete()
    {
        var complete = true;

        foreach(TaskPanelController panel in _deliverTaskPanels) {
            // complete stays true only if every delivery task and every active one-step task is
            // both completed and has shown its completion; with no such tasks, it stays true.
            complete = panel.task.completed && panel.task.completeShowed && complete;
        }

        for(int i = 0; i < oneStepTaskPanels.Count; i++)
        {
            var ost = oneStepTaskPanels[i];

            if(ost.active)
            {
                complete = ost.task.completed && ost.task.completeShowed && complete;
            }
        }

        if(complete) {
            _levelCompleteRoutine = StartCoroutine(PlayLevelComplete());
        }
    }

    /// <summary>
    /// Unsubscribes first, so further completion events cannot restart the routine. Each delivery
    /// panel, then each active one-step panel, plays its result animation, followed one second
    /// later by the tick sound. starsCollected then grows by one for the completion star, the icons
    /// are refreshed, and starsCollected is added to the shown total.
    /// </summary>
    IEnumerator PlayLevelComplete()
    {
        const float delay = 1f;

        UnregisterForTaskCompleteAnimationFinish();

        foreach(TaskPanelController panel in _deliverTaskPanels) {
            panel.PlayResultAnim();
            yield return new WaitForSeconds(delay);

            MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.green_tick_final);
        }

        for (int i = 0; i < oneStepTaskPanels.Count; i++)
        {
            var ost = oneStepTaskPanels[i];

            if(ost.active)
            {
                ost.PlayResultAnim();
                yield return new WaitForSeconds(delay);

                MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.green_tick_final);
            }
        }

        MonoSingleton<GameController>.Instance.location.starsCollected++;
        MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.minigame_wining);

        RefreshLocationStarsPanel();

        _totalStarsCount += MonoSingleton<GameController>.Instance.location.starsCollected;
        starPanel.Refresh();

        _completeAnimPlayed = true;
    }

    void OnMenuButtonClick()
    {
        MonoSingleton<GameController>.Instance.screenManager.ClosePopup(screenId);
    }
}
