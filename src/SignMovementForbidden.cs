/*
 * Enforces a no-entry sign on one branch of crossRoad. Start cuts transitions along that branch,
 * records the branch nodes, and places a wall on wallRoad's first internal node. On each fixed
 * step the wall is shown when the car is within CAR_ALARM_RANGE of it and not on the recorded
 * stretch. The car's move-without-road event reports driving against traffic only while the car is
 * on that stretch.
 */
using Engine.Abstract;
using Engine.Car;
using Engine.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SignMovementForbidden : MonoBehaviour
{
    public const int CAR_ALARM_RANGE = 6;
    public MapRoad crossRoad;
    public MapRoad wallRoad;
    public PathNodeType forbiddenDirrection;
    public GameObject wallPref;
    private IsoTools.IsoObject _wall;
    private CarController _car;
    private PathNode _wallRoadNode;
    private List<PathNode> _alertDisabledNodes = new List<PathNode>();

    // Use this for initialization
    void Start()
    {
        _car = GameObject.FindGameObjectWithTag(LayersAndTags.TAGS.CAR.GetStringValue()).GetComponent<CarController>();
        _car.onTyingMoveWhitoutRoad += OnCarTryingMoveWhitoutRoad;
        _wallRoadNode = wallRoad.GetInternalNodes().First();
        PathNode node = crossRoad.GetExternalNode(forbiddenDirrection);
        PathNode roadNode = crossRoad.GetInternalNodes().First();
        roadNode.RemoveTransition(node);
        List<PathNode> connectedNodes = node.GetTransitionsNodes();
        // A node with exactly two neighbours is treated as a plain stretch; the loop stops at the
        // first node with any other count without recording it. Each step removes a transition
        // from the previous node to the next one, e.g. centre to A, then A to B.
        while (connectedNodes.Count == 2)
        {
            PathNode oldRoadNode = node;
            _alertDisabledNodes.Add(node);
            // Picks the neighbour that is not the node just stepped from.
            node = connectedNodes.Where(it => it != roadNode).FirstOrDefault();
            roadNode = oldRoadNode;
            roadNode.RemoveTransition(node);
            connectedNodes = node.GetTransitionsNodes();
        }
        GameObject w = (GameObject)GameObject.Instantiate(wallPref, this.transform.parent, false);
        _wall = w.GetComponent<IsoTools.IsoObject>();
        _wall.transform.parent = this.transform.parent;
        _wall.transform.position = Vector3.zero;
        SetWallPosition(_wallRoadNode.globalPosition);
    }

    void OnDestroy(){
        _car.onTyingMoveWhitoutRoad -= OnCarTryingMoveWhitoutRoad;
    }

    private void OnCarTryingMoveWhitoutRoad()
    {
        if (CarOnOneWyRoad())
        {
            _car.DispatchMoveAgainstTrafic();
        }
    }


    void FixedUpdate()
    {
        bool show = this.IsCarInAlarmRange();
        if (_wall.gameObject.activeInHierarchy != show)
        {
            _wall.gameObject.SetActive(show);
            if (show)
            {
                MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.wall_showed, GameController.Instance.audioMixerController.GetChanel(AudioMixerGroupType.LOCATION));
            }
        }
    }

    private bool IsCarInAlarmRange()
    {
        float distance = (_car.position - _wallRoadNode.globalPosition).magnitude;
        // The wall shows only near its node and only while the car is off the recorded stretch.
        return distance <= CAR_ALARM_RANGE && !CarOnOneWyRoad();
    }

    private bool CarOnOneWyRoad()
    {
        return _alertDisabledNodes.Contains(_car.FromNode);
    }

    private void SetWallPosition(Vector3 position)
    {
        // Centres the wall footprint on the node, e.g. a 2 by 2 wall for a node at (5, 3) is
        // placed at (4, 2).
        _wall.position = new Vector3(position.x - 0.5f * _wall.sizeX, position.y - 0.5f * _wall.sizeY, position.z);
    }
}
