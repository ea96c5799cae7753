/*
 * Builds and tracks the state of one level. GetDataById looks up the level's scene and creates new
 * task objects from that level's factory list. It sorts the tasks into delivery and one-step lists
 * and subscribes to each task's status event. On every task status change, the class rechecks
 * whether all tasks are completed and then fires onTaskStatusChanged. On completion, it raises the
 * user's highest completed level and fires onLevelComplete. Destroy undoes the subscriptions.
 */
using Data.Minigames.BoardingGame;
using Data.Passangers;
using Engine.Abstract;
using Flunity.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using static SceneManager;

public class LocationData {
    public int levelID;
    public Scenes scene;
    public List<LocationTask> tasks;
    public List<DeliveryLocationTask> deliveryTasks;
    public List<OneStepTask> oneStepTasks;
    /// <summary>
    /// Each instance gets its own 8 randomly coloured seats when it is constructed, including
    /// instances made by GetDataById.
    /// </summary>
    public List<PupilSeatData> pupilsSeats = PupilSeatData.GenerateRandomPupilsSeats();
    private bool _levelCompleted;

    public event Action onLevelComplete;
    public event Action onTaskStatusChanged;

    private static readonly Dictionary<int, Scenes> levelToSceneDictionary = new Dictionary<int, Scenes>() {
        { 1, SceneManager.Scenes.LEVEL_1_SCENE },
        { 2, SceneManager.Scenes.LEVEL_2_SCENE },
        { 3, SceneManager.Scenes.LEVEL_3_SCENE },
        { 4, SceneManager.Scenes.LEVEL_4_SCENE },
        { 5, SceneManager.Scenes.LEVEL_5_SCENE },
        { 6, SceneManager.Scenes.LEVEL_6_SCENE },
        { 7, SceneManager.Scenes.LEVEL_7_SCENE },
        { 8, SceneManager.Scenes.LEVEL_8_SCENE },
        { 9, SceneManager.Scenes.LEVEL_9_SCENE }
    };

    /// <summary>
    /// Stars per level equal the level number. Levels outside 1 to 9 have no entry, so
    /// TotalLocationStarsCount throws for them.
    /// </summary>
    private static readonly Dictionary<int, int> levelToLocationStarsMap = new Dictionary<int, int> {
        { 1, 1 },
        { 2, 2 },
        { 3, 3 },
        { 4, 4 },
        { 5, 5 },
        { 6, 6 },
        { 7, 7 },
        { 8, 8 },
        { 9, 9 }
    };

    /// <summary>
    /// Tasks are stored as factories, so each GetDataById call gets new task objects with fresh
    /// counters rather than objects shared with earlier instances.
    /// </summary>
    private static readonly Dictionary<int, List<Func<LocationTask>>> levelToTasksDictionary = new Dictionary<int, List<Func<LocationTask>>>() {
        { 1, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.PUPIL, 5)
            }
        },
        { 2, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.PUPIL, 6),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 3, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.WORKER, 5),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 4, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.WORKER, 6),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 5, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.LUMBERJACK, 8),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 6, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.LUMBERJACK, 8),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 7, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.PUPIL, 6),
                () => new DeliveryLocationTask(PassangerType.WORKER, 6),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 8, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.LUMBERJACK, 8),
                () => new DeliveryLocationTask(PassangerType.WORKER, 5),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        },
        { 9, new List<Func<LocationTask>>() {
                () => new DeliveryLocationTask(PassangerType.PUPIL, 8),
                () => new DeliveryLocationTask(PassangerType.LUMBERJACK, 5),
                () => new OneStepTask(OneStepTaskType.FUEL)
            }
        }
    };

    public static LocationData GetDataById(int levelId) {
        var data = new LocationData();
        data.levelID = levelId;
        // An unknown level id yields Scenes.NULL and an empty task list instead of throwing.
        data.scene = GetSceneByLevelID(levelId);
        data.tasks = GetTasks(levelId);
        data.deliveryTasks = new List<DeliveryLocationTask>();
        data.oneStepTasks = new List<OneStepTask>();

        foreach (var task in data.tasks) {
            if (task is DeliveryLocationTask) {
                data.deliveryTasks.Add(task as DeliveryLocationTask);
            }

            if (task is OneStepTask) {
                data.oneStepTasks.Add(task as OneStepTask);
            }

            // Each task keeps a reference back to this instance through the handler until Destroy
            // removes it.
            task.onStatusUpdate += data.OnTaskStatusUpdate;
        }

        return data;
    }

    /// <summary>
    /// Detaches this instance from its tasks, so later task changes no longer update progress or
    /// fire this instance's events.
    /// </summary>
    public void Destroy() {
        foreach (var task in tasks) {
            task.onStatusUpdate -= OnTaskStatusUpdate;
        }
    }

    protected void OnTaskStatusUpdate(LocationTask task) {
        if (IsLevelComplete()) {
            // Only raises the saved progress. For example, if completedLevels is 5, finishing
            // level 3 keeps it at 5.
            if(MonoSingleton<GameController>.Instance.userInfo.completedLevels < levelID) {
                MonoSingleton<GameController>.Instance.userInfo.completedLevels = this.levelID;
            }
            // Sets the property rather than the field, so onLevelComplete fires only on the change
            // from false to true, even though later task updates keep reaching this branch.
            levelCompleted = true;
        }
        // Fires on every task update after the completion handling, so listeners already see
        // levelCompleted set.
        EventUtil.Dispatch(onTaskStatusChanged);
    }

    public bool IsLevelComplete() {
        foreach (var task in tasks) {
            if (!task.completed) {
                return false;
            }
        }
        // An empty task list counts as complete.
        return true;
    }

    public bool levelCompleted {
        get {
            return _levelCompleted;
        }

        // Setting the value back to false fires nothing, and setting it to true again afterwards
        // fires onLevelComplete again.
        set {
            if (_levelCompleted != value) {
                _levelCompleted = value;
                if (_levelCompleted) {
                    EventUtil.Dispatch(onLevelComplete);
                }
            }
        }
    }

    public static Scenes GetSceneByLevelID(int level) {
        if (levelToSceneDictionary.ContainsKey(level)) {
            return levelToSceneDictionary[level];
        } else {
            return Scenes.NULL;
        }
    }

    public int TotalLocationStarsCount() {
        return levelToLocationStarsMap[levelID];
    }

    private static List<LocationTask> GetTasks(int level) {
        List<LocationTask> tasks = new List<LocationTask>();
        
        if (levelToTasksDictionary.ContainsKey(level)) {
            List<Func<LocationTask>> tasksGetters = levelToTasksDictionary[level];
            // Each factory is invoked in table order, so tasks keep the order listed for the
            // level.
            foreach(Func<LocationTask> f in tasksGetters) {
                tasks.Add(f());
            }
        }

        return tasks;
    }

    public OneStepTask GetOneStepTaskByType(OneStepTaskType taskType) {
        // Returns null when the level has no one-step task of that type.
        return oneStepTasks.FirstOrDefault(it => it.type == taskType);
    }
}
