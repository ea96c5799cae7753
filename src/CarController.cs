using System;
using Engine.Abstract;
using Engine.Car;
using Engine.Map;
using Flunity.Utils;
using UnityEngine;

/// <summary>
/// Drives the bus along the road graph toward its input controller's delta: forward at
/// maxSpeedForward, in reverse at maxSpeedBackward, each scaled by the road's velocityMult, never
/// onto an inactive transition. position is the bus's point on the road in iso coordinates.
/// </summary>
public class CarController : PathMovingObject
{
	private enum MoveState
	{
		IDLE,
		FORWARD,
		BACKWARD
	}

	public float maxSpeedForward = 6f;
	public float maxSpeedBackward = 3f;
	public CarInputControllerBase inputController;
	[HideInInspector]
	public Vector3 position;
	[HideInInspector]
	public Vector3 screenPos;
	[HideInInspector]
	public PathNode FromNode;
	[HideInInspector]
	public float CurrentSpeed;
	[HideInInspector]
	public bool selected;

	public event Action onReady;
	public event Action onSelect;
	public event Action onCurrentTransitionChanged;
	public event Action onMoveAgainstTraffic;
	public event Action onTyingMoveWhitoutRoad;

	private Car3dView _view;
	private bool _ready;
	private bool _inputWasActive;
	private bool _moveFailed;
	private MoveState _moveState = MoveState.IDLE;
	private AudioClip _moveSound;
	private GlobalSFXController _sfx;

	/// <summary>
	/// Runs at the end of the first frame: the bus stands on the road node nearest its centre.
	/// </summary>
	protected override void Init()
	{
		_view = GetComponent<Car3dView>();
		if (inputController == null)
		{
			inputController = GetComponent<CarInputControllerBase>();
		}
		inputController.Init();
		RoadController roads = FindObjectOfType<RoadController>();
		PathNode node = roads.GetPathNodeByIsoPos(IsoObject.position + 0.5f * IsoObject.size);
		currentTransition = node.transitions[0];
		FromNode = node;
		SetPosition(node.globalPosition);
		PlayMoveSound(MoveState.IDLE);
		base.Init();
	}

	public void Select()
	{
		selected = true;
		MonoSingleton<GameController>.Instance.sfxController.PlaySound(MonoSingleton<GameController>.Instance.sfxConfig.car_beep, LocationChanel());
		EventUtil.Dispatch(onSelect);
	}

	public void StopMoving()
	{
		_currentSpeed = 0f;
		CurrentSpeed = 0f;
		inputController.ReleaseControl();
		PlayMoveSound(MoveState.IDLE);
	}

	public void DispatchMoveAgainstTrafic()
	{
		EventUtil.Dispatch(onMoveAgainstTraffic);
	}

	protected override void Update()
	{
		if (!_inited)
		{
			return;
		}
		if (!_ready && MonoSingleton<GameController>.Instance.location != null && MonoSingleton<GameController>.Instance.location.inited)
		{
			_ready = true;
			EventUtil.Dispatch(onReady);
		}
		bool inputActive = inputController.enabled && inputController.active;
		if (inputActive && !_inputWasActive)
		{
			Select();
		}
		_inputWasActive = inputActive;
		Vector2 delta = inputController.enabled ? inputController.GetInputDelta() : Vector2.zero;
		Move(delta);
	}

	private void Move(Vector2 direction)
	{
		Vector3 start = position;
		MoveState state = MoveState.IDLE;
		if (direction.magnitude > 0f)
		{
			PathTransition transition = GetTransitionByDirrection(direction);
			if (transition == null)
			{
				FailMove();
			}
			else if (transition.active)
			{
				Vector3 moveDirrection = transition.fromNode.GetDirrection(transition.toNode);
				bool backward = _roadDirrection.magnitude > 0f && Vector3.Dot(moveDirrection, _roadDirrection) < 0f;
				float moveAmount = (backward ? maxSpeedBackward : maxSpeedForward) * transition.velocityMult * Time.deltaTime;
				MoveResult result = MoveByDirrection(moveAmount, position, transition, direction);
				if (result.isFail)
				{
					// The road ends or turns away from the pointer: the bus stops at the node.
					result = new MoveResult { transition = transition, position = transition.toNode.globalPosition };
				}
				else
				{
					_moveFailed = false;
				}
				SetTransition(result.transition);
				SetPosition(result.position);
				Vector3 moved = position - start;
				if (moved.magnitude > 0.0001f)
				{
					state = backward ? MoveState.BACKWARD : MoveState.FORWARD;
					if (!backward)
					{
						_roadDirrection = moved.normalized;
					}
				}
			}
		}
		else
		{
			_moveFailed = false;
		}
		_currentSpeed = (position - start).magnitude / Time.deltaTime;
		CurrentSpeed = _currentSpeed / maxSpeedForward;
		if (_view != null)
		{
			_view.UpdateView(_roadDirrection, state == MoveState.BACKWARD);
		}
		PlayMoveSound(state);
	}

	/// <summary>
	/// On a node, the road from it that points most toward the pointer (null when none does);
	/// between nodes, the current transition or the one back along it.
	/// </summary>
	private PathTransition GetTransitionByDirrection(Vector2 direction)
	{
		foreach (PathNode node in new[] { currentTransition.toNode, currentTransition.fromNode })
		{
			if ((position - node.globalPosition).magnitude < 0.001f)
			{
				return node.GetNextTransitionByDirrection(direction);
			}
		}
		Vector3 along = currentTransition.fromNode.GetDirrection(currentTransition.toNode);
		return Vector3.Dot(along, direction) > 0f ? currentTransition : currentTransition.toNode.TransitonToNode(currentTransition.fromNode);
	}

	/// <summary>
	/// Raised once for each try to drive off the road.
	/// </summary>
	private void FailMove()
	{
		if (!_moveFailed)
		{
			_moveFailed = true;
			EventUtil.Dispatch(onTyingMoveWhitoutRoad);
		}
	}

	private void SetTransition(PathTransition transition)
	{
		if (transition != currentTransition)
		{
			currentTransition = transition;
			FromNode = transition.fromNode;
			EventUtil.Dispatch(onCurrentTransitionChanged);
		}
	}

	private void SetPosition(Vector3 roadPosition)
	{
		position = roadPosition;
		IsoObject.position = new Vector3(roadPosition.x - 0.5f * IsoObject.size.x, roadPosition.y - 0.5f * IsoObject.size.y, IsoObject.position.z);
		screenPos = IsoObject.isoWorld.IsoToScreen(roadPosition);
	}

	/// <summary>
	/// One looping sound for each state: idle, driving forward or backward.
	/// </summary>
	private void PlayMoveSound(MoveState state)
	{
		if (state == _moveState && _moveSound != null)
		{
			return;
		}
		GameController game = MonoSingleton<GameController>.Instance;
		_sfx = game.sfxController;
		if (_moveSound != null)
		{
			_sfx.StopSound(_moveSound);
		}
		_moveState = state;
		_moveSound = state == MoveState.FORWARD ? game.sfxConfig.car_rides : state == MoveState.BACKWARD ? game.sfxConfig.car_rides_backward : game.sfxConfig.car_idle;
		_sfx.PlaySound(_moveSound, LocationChanel(), true);
	}

	private UnityEngine.Audio.AudioMixerGroup LocationChanel()
	{
		return MonoSingleton<GameController>.Instance.audioMixerController.GetChanel(AudioMixerGroupType.LOCATION);
	}

	/// <summary>
	/// The sound controller outlives the level, so the bus's sound is stopped with the bus.
	/// </summary>
	void OnDestroy()
	{
		if (_sfx != null)
		{
			_sfx.StopSound(_moveSound);
		}
	}
}
