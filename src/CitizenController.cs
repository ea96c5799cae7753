/*
 * Moves a pedestrian over the pavement path graph between randomly chosen interest points,
 * switching between walk and idle animation and picking a directional skin. Init places it at the
 * path node found from its position, subscribes to location destruction and chooses a first goal.
 * Each Update plays a click sound if this citizen was clicked, and picks a new goal once the
 * current one is reached. It then spends the frame's speed over consecutive path transitions,
 * notifying any interest points it passes.
 */
using UnityEngine;
using System.Collections.Generic;
using IsoTools;
using System.Linq;
using Engine.Location;
using Engine.Abstract;
using Engine;
using Engine.Map;
using Flunity.Utils;

[RequireComponent(typeof(IsoBoxCollider))]	
public class CitizenController : Engine.Map.PathMovingObject {
	
	/// <summary>
	/// Speed is divided by this to get the animator speed. For example, maxSpeed 0.5 at a 0.9
	/// random factor gives 0.45 / 0.015 = 30.
	/// </summary>
	const float WALK_ANIMATION_SPEED_TO_CITIZEN_SPEED_COEF = 0.015f;
	public PavmentController pavmentController;
	
	public float maxSpeed = 0.5f;
	
	public Animator animator;
	public Spine.Unity.SkeletonAnimator skeleton;
			
	public string charName;
	public string charPrefix;			

	public AudioClip[] clickSounds;

	public Vector3 dirrection;
	public bool flip;
	public bool _canChangeZone = true;

	CitizenInteresPoint _interesPoint;
	public CitizenInteresPoint _currentInterestPoint;
	List<PathNode> _path;
	int _zoneIndex = 0;
	bool _isWalking;
	IsoBoxCollider _clickCollider;

	protected override void Update () {
		if (!_inited) {
			return;
		}

		if(Input.GetMouseButtonUp(0)){
			var hittedRightObject = GameController.Instance.location.MouseToWorldRaycast(LayersAndTags.TAGS.CITIZEN.GetStringValue(), _clickCollider.realBoxCollider.gameObject);
			if(hittedRightObject){
				AudioClip clickSoundToPlay = clickSounds.PickRandom();
				GameController.Instance.sfxController.PlaySound(clickSoundToPlay);
			}
		}

		// A new goal is chosen when there is none, or when the current transition starts at the
		// goal's node, which means the citizen has arrived.
		if (_interesPoint == null || currentTransition.fromNode == _interesPoint.PathNode) {
			FindNewInterestPoint();	
		}

		if (currentTransition != null && currentTransition.active ) {
			if (!_isWalking) {
				Walk();
			}
			// speedLimit is passed by ref, and while it stays positive the loop moves on to the
			// next transition, so one frame can cover several transitions.
			var speedLimit = _currentSpeed;
			while (speedLimit > 0) {
				position = MoveFollowPath(position, ref speedLimit, currentTransition);
				TrySetCurrentInterestPoint();
				if (speedLimit > 0) {
					var next = GetNextByPathTransition(currentTransition);
					if (next != null) {
						currentTransition = next;
						TrySetCurrentInterestPoint();
					} else {
						
						// Parks on the final node's first transition. When the path ends at the
						// goal node, the check above then picks a new goal on the next frame.
						currentTransition = _path[_path.Count-1].transitions[0];
						break;
					}
				}
			}
		} else if (_isWalking) {
			Stop();
		}
		UpdateView();
	}

	void FindNewInterestPoint() {
		CitizenInteresPoint newInterests = null;
		List<PathNode> newPath = null;
		
		newInterests = FindNextInteresPoint();

		if(newInterests != null){
			newPath = FindPathToInterestPoint(newInterests);
			
			_path = newPath;
			_interesPoint = newInterests;
			currentTransition = GetCurrentTransitionByPath() ?? currentTransition;
			// A move into another zone is allowed next time only if this pick stays in the current
			// zone, so the citizen cannot change zones twice in a row.
			_canChangeZone = _zoneIndex == newInterests.zoneIndex;
			_zoneIndex = _interesPoint.zoneIndex;
		}
	}

	PathTransition GetCurrentTransitionByPath() {
		PathTransition transition = null;
		if (_path.Count >= 2) {				
			var current = _path[0];
			var next = _path[1];
			transition = current.TransitonToNode(next);				
		}
		return transition;
	}

	public void UpdateView() {
		// The skin name is charName + "Back" or "Front" + charPrefix. For example, (1,0) gives
		// Back with no flip, (0,1) gives Back flipped, and (-1,0) gives Front flipped.
		dirrection = currentTransition.fromNode.GetDirrection(currentTransition.toNode).RoundByEpsilon();
		animator.SetFloat("dirrectionX", dirrection.x);
		animator.SetFloat("dirrectionY", dirrection.y);	
		
		skeleton.skeleton.SetSkin(charName + GetSkinDirrection(dirrection) + charPrefix);				

		flip = dirrection.y >= 0 && dirrection.x <= 0;
		skeleton.skeleton.FlipX = flip;
	}
	
	public void Walk() {			
		_isWalking = true;
		// Speed is set to 80–100% of maxSpeed and the walk cycle starts at a random phase, which
		// keeps citizens out of step with each other.
		_currentSpeed = maxSpeed * RandomUtil.RandomFloat(0.8f,1f);
		animator.Play("walk", 0, RandomUtil.RandomFloat(0, 1));
		animator.speed = _currentSpeed/WALK_ANIMATION_SPEED_TO_CITIZEN_SPEED_COEF;
	}

	public void Stop() {			
		_isWalking = false;
		_currentSpeed = 0;
		animator.Play("idle", 0, RandomUtil.RandomFloat(0, 1));
		animator.speed = 1;
	}		

	string GetSkinDirrection(Vector2 dirrection) {
		if (dirrection == new Vector2(0,1) || dirrection == new Vector2(1,0)) {
			return "Back";
		}
		return "Front";
	}

	void TrySetCurrentInterestPoint() {
		// An interest point is notified only when the transition starts at the element's center
		// and the point differs from the last one. Passing over an element with no point resets
		// the last point to null, so the same point fires again on its next visit.
		if (currentTransition.fromNode.globalPosition == currentTransition.fromNode.pathElement.centerGlobalPos) {
			var interestPoint = currentTransition.fromNode.pathElement.GetComponent<CitizenInteresPoint>();
			if (interestPoint != _currentInterestPoint) {				
				_currentInterestPoint = interestPoint;	
				if (_currentInterestPoint != null) {			
					interestPoint.OnCitizenEnter(this);
				}
			}
		}
	}

	PathTransition GetNextByPathTransition(PathTransition transition) {
		var index = _path.IndexOf(transition.toNode);
		if (index >= 0 && index < _path.Count - 1) {
			return _path[index].transitions.Where(it => it.toNode == _path[index+1]).First();
		}
		return null;
	}

	List<PathNode> FindPathToInterestPoint(CitizenInteresPoint interstPoint) {
		var path = Engine.Map.PathFinding.FindPach( currentTransition.fromNode , interstPoint.PathNode );
		pavmentController.HighlightPath( path );
		return path;
	}

	protected override void Init() {
		var startPathNode = pavmentController.GetPathNodeByIsoPos(position);
		currentTransition = startPathNode.transitions[0];
		position = currentTransition.fromNode.globalPosition;
		_inited = true;

		_clickCollider = GetComponent<IsoBoxCollider>();
		
		GameController.Instance.location.onDestroy += OnLocationDestroy;
		
		TrySetCurrentInterestPoint();
		if(_currentInterestPoint != null){
			_interesPoint = _currentInterestPoint;
		}
		FindNewInterestPoint();
	}

	void OnLocationDestroy(){
		GameController.Instance.location.onDestroy -= OnLocationDestroy;
		Destroy(gameObject);
	}
	
	CitizenInteresPoint FindNextInteresPoint() {
		// Scans forward cyclically from a random start for a point that differs from the current
		// goal and, when zone changes are barred, lies in the current zone. If no point qualifies,
		// it returns the point at the start index unchecked.
		var index = RandomUtil.RandomInt(0,pavmentController.interestNodes.Count - 1);
		var curIndex = index;
		CitizenInteresPoint newInterestPoint = pavmentController.interestNodes[curIndex];

		for (int j = 0; j < pavmentController.interestNodes.Count; j++) {
			if (newInterestPoint != _interesPoint) {
				if(_canChangeZone){
					break;
				}else if (newInterestPoint.zoneIndex == _zoneIndex) {
					break;
				}
			}
			
			if (curIndex + 1 < pavmentController.interestNodes.Count) {
				curIndex++;
			} else {
				curIndex = 0;
			}
			newInterestPoint = pavmentController.interestNodes[curIndex];
		}
		
		return newInterestPoint;
	}
	
	public CitizenInteresPoint NextCitizenInterestNode() {
		// Returns the first INTERNAL node after the current one that is the primary node of its
		// element's interest point, or null. An index of -1 starts the search at the path's head.
		var index = Path.IndexOf(currentTransition.fromNode);
		if (Path.Count > index) {
			for (int i = index+1; i < Path.Count; ++i) {
				var node = Path[i];
				if (node.type == PathNodeType.INTERNAL) {
					var point = node.pathElement.GetComponent<CitizenInteresPoint>();
					if (point != null && point.PathNode == Path[i]) {
						return point;
					}
				}
			}
		}
		return null;
	}

	public new Vector3 position {
		get { 
			// The iso position is the corner, so adding half the size gives the center with z
			// flattened. For example, position (2,2,0) with size (1,1,1) gives (2.5,2.5,0).
			Vector3 p = base.IsoObject.position + .5f * base.IsoObject.size;
			p.z = 0;
			return p;
		}
		set {
			var p = value - .5f * base.IsoObject.size;
			p.z = 0;
			base.IsoObject.position = p; 
		}
	}

	public CitizenInteresPoint CurrentInterestPoint {
		get { return _currentInterestPoint; }
	}
	
	public List<PathNode> Path {
		get { return _path; }
	}
}
