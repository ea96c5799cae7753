/*
 * Runs a pedestrian crossing on one road tile. Citizens reaching either interest point are sorted
 * into crossing and waiting lists. While anyone is crossing, the car's approach transitions are
 * slowed level by level, and a wall shows once the car is within alarm range. When the last
 * crosser leaves, full speed returns. With nobody crossing, FixedUpdate allows or forbids crossing
 * by the car's distance, switching the walkway transitions and releasing waiting citizens. Start
 * must find every reference, or FixedUpdate disables the component.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Engine.Abstract;
using Engine.Map;
using Engine.Car;
using IsoTools;

[RequireComponent(typeof(MapRoad))]
public class CrossRoad : MonoBehaviour
{
    /// <summary>
    /// LockCarRoad sets speeds on levels 0 to this value, while UnlockCarRoad resets levels 0 to
    /// one below it.
    /// </summary>
    public const int SPEED_DESCREASE_INFLUENCE_LEVEL = 6;
    /// <summary>
    /// Levels 0 through this index get a velocity multiplier of 0.
    /// </summary>
    public const int STOP_INFLUENCE_LEVEL = 1;
    /// <summary>
    /// Both ranges are compared with the full 3D distance from the car to roadNode's global
    /// position. The alarm range drives the wall and the influence range drives crossing
    /// permission.
    /// </summary>
    public const int CAR_ALARM_RANGE = 10;
    public const int CAR_INFLUENCE_RANGE = 4;
    public PathNode roadNode;
    public RoadController roadController;
    public CitizenInteresPoint citizenInterestPoint1;
    public CitizenInteresPoint citizenInterestPoint2;
    public PavmentController pavmentController;
    public GameObject wallPref;
    private IsoObject _wall;
    private CarController _car;
    public bool _citizensCrossAlowed = true;
    public bool _carCrossAlowed = true;
    /// <summary>
    /// This is set only after Start finishes without throwing; otherwise the first FixedUpdate
    /// disables the component.
    /// </summary>
    private bool _inited = false;
    public List<CitizenController> nowCrossingCitizens = new List<CitizenController>();
    public List<CitizenController> waitingForCrossingCitizens = new List<CitizenController>();

    private void Start()
    {
        if (citizenInterestPoint1 == null || citizenInterestPoint2 == null || roadController == null || pavmentController == null || wallPref == null)
            throw new System.Exception("fail to init ");

        MapRoad mapRoad = this.GetComponent<MapRoad>();
        // First() throws if the road has no internal node, which also leaves the component
        // uninitialised.
        roadNode = mapRoad.GetInternalNodes().First();

        citizenInterestPoint1.onCitizenEnter += OnCitizenEnterPoint;
        citizenInterestPoint2.onCitizenEnter += OnCitizenEnterPoint;

        // FindGameObjectWithTag returns null when nothing carries the tag, which ends Start with
        // an exception.
        _car = GameObject.FindGameObjectWithTag(StringEnum.GetStringValue(LayersAndTags.TAGS.CAR)).GetComponent<CarController>();

        GameObject wallObj = (GameObject)Instantiate(wallPref, transform.parent, false);
        _wall = wallObj.GetComponent<IsoObject>();
        _wall.transform.parent = transform.parent;
        _wall.transform.position = Vector3.zero;
        SetWallPosition(roadNode.globalPosition);
        _inited = true;
    }

    private void FixedUpdate()
    {
        if(!_inited)
        {
            enabled = false;
            return;
        }

        bool wallActive = nowCrossingCitizens.Count > 0 && IsCarInAlarmRange(); 

        // SetActive and the sound run only on a change, so the sound plays once each time the wall
        // appears.
        if(_wall.gameObject.activeInHierarchy != wallActive)
        {
            _wall.gameObject.SetActive(wallActive);

            if (wallActive)
            {
                GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.wall_showed, GameController.Instance.audioMixerController.GetChanel(AudioMixerGroupType.LOCATION));
            }
        }

        // Permission is re-evaluated only with nobody on the road, so citizens already crossing
        // are never stopped. It is withdrawn while the car is within CAR_INFLUENCE_RANGE.
        if (nowCrossingCitizens.Count <= 0)
        {
            SetCrossAlowed(!IsCarInInfluenceRange());
        }
    }

    private void SetCrossAlowed( bool value )
    {
        if (_citizensCrossAlowed == value)
            return;

        _citizensCrossAlowed = value;

        // Both directions between each consecutive pair on the path are toggled: a path A, B, C
        // gives A-B, B-A, B-C and C-B. A path of fewer than two nodes toggles nothing.
        List<PathNode> pach = PathFinding.FindPach(citizenInterestPoint1.PathNode, citizenInterestPoint2.PathNode);

        if (pach.Count >= 2)
        {
            PathNode lastNode = pach[0];

            for (int i = 1; i < pach.Count; ++i)
            {
                PathTransition transition1 = pach[i].TransitonToNode(lastNode);
                PathTransition transition2 = lastNode.TransitonToNode(pach[i]);

                if (transition1 != null)
                    transition1.active = value;

                if (transition2 != null)
                    transition2.active = value;

                lastNode = pach[i];
            }
        }

        // Each waiting citizen now goes through OnCitizenStartCrossingRoad, which adds it to
        // nowCrossingCitizens and locks the car road. The waiting list is cleared after the loop,
        // not during it.
        if (_citizensCrossAlowed)
        {
            foreach (CitizenController citizenController in waitingForCrossingCitizens)
            {
                OnCitizenStartCrossingRoad(citizenController);
            }

            waitingForCrossingCitizens.Clear();
        }
    }

    /// <summary>
    /// This reacts only when the citizen is at one of this crossing's points. Heading to either
    /// point starts a crossing, and heading anywhere else ends one the citizen had started.
    /// </summary>
    private void OnCitizenEnterPoint(CitizenController citizen)
    {
        if (citizen.CurrentInterestPoint == citizenInterestPoint1 || citizen.CurrentInterestPoint == citizenInterestPoint2)
        {
            CitizenInteresPoint nextInteresPoint = citizen.NextCitizenInterestNode();

            if (nextInteresPoint == citizenInterestPoint1 || nextInteresPoint == citizenInterestPoint2)
            {
                if (!nowCrossingCitizens.Contains(citizen))
                    OnCitizenStartCrossingRoad(citizen);
            }
            else
            {
                if (nowCrossingCitizens.Contains(citizen))
                    OnCitizenEndCrossingRoad(citizen);
            }
        }
    }

    private bool IsCarInAlarmRange()
    {
        float dist = (_car.position - roadNode.globalPosition).magnitude;

        return dist <= CAR_ALARM_RANGE;
    }

    public bool IsCarInInfluenceRange()
    {
        float dist = (_car.position - roadNode.globalPosition).magnitude;

        return dist <= CAR_INFLUENCE_RANGE;
    }

    /// <summary>
    /// There is no duplicate check here, and LockCarRoad runs again for every citizen that starts.
    /// A refused citizen waits until SetCrossAlowed(true).
    /// </summary>
    public void OnCitizenStartCrossingRoad(CitizenController citizen)
    {
        if (_citizensCrossAlowed)
        {
            nowCrossingCitizens.Add(citizen);
            LockCarRoad();
        }
        else
        {
            waitingForCrossingCitizens.Add(citizen);
        }
    }

    public void OnCitizenEndCrossingRoad(CitizenController citizen)
    {
        nowCrossingCitizens.Remove(citizen);

        if (nowCrossingCitizens.Count <= 0)
            UnlockCarRoad();
    }

    /// <summary>
    /// Gives each transition entering a node the speed of that node's level, working through levels
    /// from index 0 upward.
    /// </summary>
    private void LockCarRoad()
    {
        _carCrossAlowed = false;

        int levelCount = SPEED_DESCREASE_INFLUENCE_LEVEL + 1;
        Dictionary<int, List<PathNode>> levelToNodesMap = roadController.GetLevelToNodesMap(roadNode, levelCount);

        // With levelCount 7, defaultVelocity is 1/6. Levels 0 and 1 get 0, and any level i above
        // that gets i/6, so level 2 gets about 0.33 and level 6 exactly 1. levelToNodesMap must
        // hold every key from 0 to 6, or the indexer throws.
        float defaultVelocity = (1 / (levelCount - 1.0f));
        List<PathTransition> processedTransition = new List<PathTransition>();
        List<PathNode> processedNode = new List<PathNode>();

        for (int i = 0; i < levelCount; ++i)
        {
            float velocity = i > STOP_INFLUENCE_LEVEL ? i * defaultVelocity : 0;
            List<PathNode> nodesOnCurrentLevel = levelToNodesMap[i];

            foreach (PathNode node in nodesOnCurrentLevel)
            {
                List<PathTransition> transitionToNode = roadController.GetAllTransitionToThisNode(node);

                foreach (PathTransition transition in transitionToNode)
                {
                    // A transition leaving a node already handled (a lower level, or earlier on
                    // the same level) is skipped. Only transitions entering from unvisited nodes
                    // are slowed, and each transition is set once.
                    if (processedTransition.Contains(transition) || processedNode.Contains(transition.fromNode))
                        continue;

                    transition.velocityMult = velocity;
                    processedTransition.Add(transition);
                }

                processedNode.Add(node);
            }
        }
    }

    /// <summary>
    /// Unlike the lock, there is no fromNode check, so every transition into these nodes returns to
    /// 1. Level 6 needs no reset because the lock set it to 6/6 = 1.
    /// </summary>
    private void UnlockCarRoad()
    {
        _carCrossAlowed = true;

        Dictionary<int, List<PathNode>> levelToNodesMap = roadController.GetLevelToNodesMap(roadNode, SPEED_DESCREASE_INFLUENCE_LEVEL);
        List<PathTransition> processedTransition = new List<PathTransition>();

        for (int i = 0; i < SPEED_DESCREASE_INFLUENCE_LEVEL; ++i)
        {
            List<PathNode> nodesOnCurrentLevel = levelToNodesMap[i];

            foreach (PathNode node in nodesOnCurrentLevel)
            {
                List<PathTransition> transitionToNode = roadController.GetAllTransitionToThisNode(node);

                foreach (PathTransition transition in transitionToNode)
                {
                    if (processedTransition.Contains(transition))
                        continue;

                    transition.velocityMult = 1;
                    processedTransition.Add(transition);
                }
            }
        }
    }

    private void SetWallPosition(Vector3 position)
    {
        // Subtracts half the wall's footprint so the wall is centred on position: node (10, 10, 0)
        // with a 2 by 4 wall gives (9, 8, 0).
        _wall.position = new Vector3(position.x - _wall.sizeX * 0.5f, position.y - _wall.sizeY * 0.5f, position.z);
    }
}
