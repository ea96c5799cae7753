/*
 * Runs one traffic light on a road. FixedUpdate cycles it green, yellow, red, yellow and back to
 * green. Green and red last cicleDuration seconds and yellow lasts yellowStateDuration seconds,
 * timed with DateTime.Now. Red opens the pedestrian path between the two interest points and slows
 * car transitions near the road node; green closes the path and restores speed. A switch happens
 * only if its guard passes, otherwise it is retried on every tick. A wall shows in red or yellow
 * while the car is near, and citizens who arrive while crossing is closed wait in a queue.
 */
using UnityEngine;
using Engine.Map;
using System;
using IsoTools;
using Engine.Car;
using System.Collections.Generic;
using System.Linq;
using LayersAndTags;

[RequireComponent(typeof(IsoAudioSource))]
[RequireComponent(typeof(IsoObject))]
public class TraficLightsController : MonoBehaviour {
    /// <summary>
    /// UnlockCarRoad resets this many influence levels, 0 to 5.
    /// </summary>
    public const int SPEED_DESCREASE_INFLUENCE_LEVEL = 6;
    public const int STOP_INFLUENCE_LEVEL = 1;
    /// <summary>
    /// Both ranges are distances from roadNode: the wall shows within 10 units, and red or yellow
    /// cannot start within 2.8 units.
    /// </summary>
    public const float CAR_ALARM_RANGE = 10f;
    public const float CAR_INFLUENCE_RANGE = 2.8f;

    public int cicleDuration = 5;
    public int yellowStateDuration = 1;
    public PathNode roadNode;
    public RoadController roadController;
    public CitizenInteresPoint citizenInterestPoint1;
    public CitizenInteresPoint citizenInterestPoint2;
    public MapRoad road;
    public GameObject greenLight;
    public GameObject yellowLight;
    public GameObject redLight;
    public GameObject wallPref;
    private IsoObject _wall;
    private CarController _car;
    private bool _inited = false;
    /// <summary>
    /// This starts true, so the first SetState(GREEN) in Start really changes it and closes the
    /// pedestrian path.
    /// </summary>
    private bool _citizensCrossAlowed = true;
    private bool _carCrossAlowed = true;
    private IsoAudioSource _audioSource;
    private TraficLightsState _state;
    /// <summary>
    /// Chosen when green or red runs out and applied when the yellow in between ends.
    /// </summary>
    private TraficLightsState _nextAfterYellowState;
    private DateTime _stateChangedTime;
    private float _currentStateDurration = 0f;
    /// <summary>
    /// Road nodes grouped by influence level from roadController, for levels 0 to
    /// _totalInfluenceLevel - 1.
    /// </summary>
    private Dictionary<int, List<PathNode>> _levelToNodesMap;

    public List<CitizenController> nowCrossingCitizens = new List<CitizenController>();
    public List<CitizenController> waitingForCrossingCitizens = new List<CitizenController>();

    /// <summary>
    /// Seven levels, 0 to 6, are slowed by LockCarRoad.
    /// </summary>
    private int _totalInfluenceLevel = 7;

    private void Start()
    {
        // Setup stops with an exception when a required link is missing, and _inited then stays
        // false.
        if (citizenInterestPoint1 == null || citizenInterestPoint2 == null || roadController == null || wallPref == null)
        {
            throw new Exception("fail to init ");
        }
        // roadNode is always replaced by the road's first internal node, and First throws if the
        // road has none.
        roadNode = road.GetInternalNodes().First();
        IsoObject isoObject = GetComponent<IsoObject>();

        // The car is found through its tag.
        _car = GameObject.FindGameObjectWithTag(TAGS.CAR.GetStringValue()).GetComponent<CarController>();
        _audioSource = GetComponent<IsoAudioSource>();
        _audioSource.realAudiosource.clip = GameController.Instance.sfxConfig.traficLight_tick;
        _audioSource.realAudiosource.loop = true;
        _audioSource.realAudiosource.outputAudioMixerGroup = GameController.Instance.audioMixerController.GetChanel(AudioMixerGroupType.LOCATION);
        // The tick sound is offset to the middle of the light's iso footprint.
        _audioSource.isoFakeScreenObject.positionOffset = 0.5f * isoObject.size;

        GameObject wallObj = Instantiate(wallPref, transform.parent, false);
        _wall = wallObj.GetComponent<IsoObject>();

        _wall.transform.parent = transform.parent;
        // The wall is placed at the origin first and then centred on the road node by
        // SetWallPosition.
        _wall.transform.position = Vector3.zero;

        citizenInterestPoint1.onCitizenEnter += OnCitizenEnterPoint;
        citizenInterestPoint2.onCitizenEnter += OnCitizenEnterPoint;

        SetWallPosition(roadNode.globalPosition);
        // The level map is built once here, so LockCarRoad and UnlockCarRoad always act on the
        // same nodes.
        _levelToNodesMap = roadController.GetLevelToNodesMap(roadNode, _totalInfluenceLevel);
        SetState(TraficLightsState.GREEN);
        _inited = true;
    }

    private void OnCitizenEnterPoint(CitizenController citizen)
    {
        // Only citizens standing at one of this light's two points count. Heading to the other
        // point starts a crossing, and heading anywhere else ends one.
        if (citizen.CurrentInterestPoint == citizenInterestPoint1 || citizen.CurrentInterestPoint == citizenInterestPoint2)
        {
            CitizenInteresPoint nextPoint = citizen.NextCitizenInterestNode();
            if (nextPoint == citizenInterestPoint1 || nextPoint == citizenInterestPoint2)
            {
                //Check to repeat
                if (!nowCrossingCitizens.Contains(citizen))
                {
                    OnCitizenStartCrossingRoad(citizen);
                }
            }
            else if (nowCrossingCitizens.Contains(citizen))
            {
                OnCitizenEndCrossingRoad(citizen);
            }
        }
    }

    public void OnCitizenStartCrossingRoad(CitizenController citizen)
    {
        // While crossing is closed the citizen is queued, and SetCrossAlowed(true) later moves the
        // queue into the crossing list.
        if (_citizensCrossAlowed)
        {
            nowCrossingCitizens.Add(citizen);
        }
        else
        {
            waitingForCrossingCitizens.Add(citizen);
        }
    }

    public void OnCitizenEndCrossingRoad(CitizenController citizen)
    {
        nowCrossingCitizens.Remove(citizen);
    }

    private void SetState(TraficLightsState state)
    {
        // The checks are separate, but at most one matches a given state.
        if (state == TraficLightsState.GREEN)
        {
            SetGreenState();
        }
        if (state == TraficLightsState.RED)
        {
            SetRedState();
        }
        if (state == TraficLightsState.YELLOW)
        {
            SetYellowState();
        }
    }

    private void SetGreenState()
    {
        // Green waits until nobody is crossing, so pedestrians already on the road finish first.
        if (nowCrossingCitizens.Count == 0)
        {
            SetCrossAlowed(false);
            UnlockCarRoad();
            greenLight.SetActive(true);
            yellowLight.SetActive(false);
            redLight.SetActive(false);
            _state = TraficLightsState.GREEN;
            _stateChangedTime = DateTime.Now;
            _currentStateDurration = cicleDuration;
            // The looping tick from Start is stopped during green.
            _audioSource.realAudiosource.Stop();
            _audioSource.realAudiosource.PlayOneShot(GameController.Instance.sfxConfig.traficLight_green);
        }
    }
    private void SetRedState()
    {
        // Red waits while the car is within 2.8 units of the node.
        if (!IsCarInInfluenceRange())
        {
            SetCrossAlowed(true);
            LockCarRoad();
            greenLight.SetActive(false);
            yellowLight.SetActive(false);
            redLight.SetActive(true);
            _state = TraficLightsState.RED;
            _stateChangedTime = DateTime.Now;
            _currentStateDurration = cicleDuration;
            _audioSource.realAudiosource.PlayOneShot(GameController.Instance.sfxConfig.traficLight_changeState);
            // Plays the looping tick clip that Start set on the source.
            _audioSource.realAudiosource.Play();
        }
    }
    private void SetYellowState()
    {
        // Yellow needs both an empty crossing and the car outside the influence range.
        if (!IsCarInInfluenceRange() && nowCrossingCitizens.Count == 0)
        {
            SetCrossAlowed(false);
            LockCarRoad();
            greenLight.SetActive(false);
            yellowLight.SetActive(true);
            redLight.SetActive(false);
            _state = TraficLightsState.YELLOW;
            _stateChangedTime = DateTime.Now;
            // Yellow keeps its own, shorter length.
            _currentStateDurration = yellowStateDuration;
            _audioSource.realAudiosource.PlayOneShot(GameController.Instance.sfxConfig.traficLight_changeState);
        }
    }

    private void FixedUpdate()
    {
        // If Start did not finish, the component disables itself.
        if (!_inited)
        {
            enabled = false;
            return;
        }

        // The wall shows only in red or yellow with the car within 10 units, and the sound plays
        // only when it appears.
        bool wallActive = (_state == TraficLightsState.RED || _state == TraficLightsState.YELLOW) && IsCarInAlarmRange();
        if (_wall.gameObject.activeInHierarchy != wallActive)
        {
            _wall.gameObject.SetActive(wallActive);
            if (wallActive)
            {
                GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.wall_showed,
                GameController.Instance.audioMixerController.GetChanel(AudioMixerGroupType.LOCATION));
            }
        }

        TimeSpan delta = DateTime.Now - _stateChangedTime;
        // If the guard of the next state fails, _stateChangedTime is not updated, so the switch is
        // tried again each tick. For example, green with cicleDuration 5 asks for yellow after 5
        // s, but stays green while the car is within 2.8 units.
        if (delta.TotalSeconds >= _currentStateDurration)
        {
            if (_state == TraficLightsState.YELLOW)
            {
                SetState(_nextAfterYellowState);
            }
            else
            {
                _nextAfterYellowState = GetNextState(_state);
                SetState(TraficLightsState.YELLOW);
            }
        }
    }

    private TraficLightsState GetNextState(TraficLightsState state)
    {
        // GREEN is the fallback result, but the caller only passes GREEN or RED.
        TraficLightsState nexState = TraficLightsState.GREEN;
        if (state == TraficLightsState.GREEN)
        {
            nexState = TraficLightsState.RED;
        }
        if (state == TraficLightsState.RED)
        {
            nexState = TraficLightsState.GREEN;
        }
        return nexState;
    }

    private void SetCrossAlowed(bool value)
    {
        // Nothing changes when the value is already set, so the waiting queue is flushed only on a
        // real change to true.
        if (_citizensCrossAlowed == value)
            return;

        _citizensCrossAlowed = value;

        List<PathNode> pathNodes;

        pathNodes = PathFinding.FindPach(citizenInterestPoint1.PathNode, citizenInterestPoint2.PathNode);
        // Every pair of neighbouring nodes on the path between the two points has its transitions
        // switched in both directions; a path with fewer than two nodes changes nothing.
        if (pathNodes.Count >= 2)
        {
            PathNode lastNode = pathNodes[0];
            for (int i = 1; i < pathNodes.Count; i++)
            {
                PathTransition transition1 = pathNodes[i].TransitonToNode(lastNode);
                PathTransition transition2 = lastNode.TransitonToNode(pathNodes[i]);
                if (transition1 != null)
                {
                    transition1.active = value;
                }
                if (transition2 != null)
                {
                    transition2.active = value;
                }
                lastNode = pathNodes[i];
            }
        }

        if (_citizensCrossAlowed)
        {
            // The flag is already true, so each waiting citizen goes straight into
            // nowCrossingCitizens and the queue is not changed while it is being read.
            foreach (var cit in waitingForCrossingCitizens)
            {
                OnCitizenStartCrossingRoad(cit);
            }
            waitingForCrossingCitizens.Clear();
        }
    }

    /// <summary>
    /// Both range checks use the straight-line distance between the car and the road node.
    /// </summary>
    private bool IsCarInAlarmRange()
    {
        float distnace = (_car.position - roadNode.globalPosition).magnitude;
        return distnace <= CAR_ALARM_RANGE;
    }

    public bool IsCarInInfluenceRange()
    {
        float distnace = (_car.position - roadNode.globalPosition).magnitude;
        return distnace <= CAR_INFLUENCE_RANGE;
    }

    private void LockCarRoad()
    {
        List<PathTransition> actionedTransitions = new List<PathTransition>();
        // The factor is 1/6 for seven levels. Levels 0 and 1 get 0 and stop cars, level 2 gets
        // about 0.33, level 5 about 0.83 and level 6 gets 1.
        float influeceMult = 1f / (_totalInfluenceLevel - 1);
        for (int i = 0; i < _totalInfluenceLevel; i++)
        {

            //хак 2 - делаем так, тчобы 0й и 1й уровень имели одинаковые скорости
            float velocityCoef = i <= 1 ? 0f : i * influeceMult;

            List<PathNode> nodes = _levelToNodesMap[i];
            foreach (PathNode node in nodes)
            {
                node.nodeColor = Color.blue;

                List<PathTransition> transitions = roadController.GetAllTransitionToThisNode(node);
                foreach (PathTransition transition in transitions)
                {
                    // A transition that leads into nodes of several levels keeps the factor of the
                    // lowest level, because levels are walked from 0 upward.
                    if (!actionedTransitions.Contains(transition))
                    {
                        transition.velocityMult = velocityCoef;
                        actionedTransitions.Add(transition);
                    }
                }
            }
        }
    }

    private void UnlockCarRoad()
    {
        // Level 6 is not reset here, but LockCarRoad gives it 6/6 = 1, which is already full
        // speed.
        for (int i = 0; i < SPEED_DESCREASE_INFLUENCE_LEVEL; i++)
        {
            List<PathNode> nodes = _levelToNodesMap[i];
            foreach (PathNode node in nodes)
            {
                List<PathTransition> transitions = roadController.GetAllTransitionToThisNode(node);
                foreach (PathTransition transition in transitions)
                {
                    transition.velocityMult = 1f;
                }
            }
        }
    }

    private void SetWallPosition(Vector3 position)
    {
        // Shifts by half the wall's size, so its footprint is centred on the node in x and y.
        _wall.position = new Vector3(position.x - 0.5f * _wall.sizeX, position.y - 0.5f * _wall.sizeY, position.z);
    }
}
