/*
 * Moves an isometric object along chains of PathTransitions between PathNodes. The IsoObject
 * component is fetched lazily and cached. Init is deferred by a coroutine to the end of the first
 * frame, and Inited reports when it has run. MoveByDirrection spends a move budget segment by
 * segment, snapping to each segment's end node and choosing the next transition by direction,
 * while GetObjectPositionInPathSegment classifies a point against a segment. MoveResult carries
 * the outcome, and PathTransition is a directed, speed-weighted edge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IsoTools;
using System.Linq;

namespace Engine.Map
{
	[RequireComponent(typeof(IsoObject))]
	public class PathMovingObject: MonoBehaviour
	{
		private IsoObject _isoObject;
		public IsoObject IsoObject
		{
			get{
				if(_isoObject==null)
				{
					_isoObject = GetComponent<IsoObject>();
				}
				return _isoObject;
			}
		}

		protected PathTransition _currentTransition;
		public PathTransition currentTransition {
			get {
				return _currentTransition;
			}
			set {
				if(value==null){
					Debug.Log("11");
				}
				_currentTransition = value;
			}
		}

		protected float _currentSpeed;

		protected Vector2 _roadDirrection;

		protected bool _inited = false;
		public bool Inited{
			get{ return _inited; }
		}

		protected virtual void Awake()
		{
			StartCoroutine (InitCour ());
		}

		protected virtual void Update()
		{
		}

		protected virtual void Init()
		{
			_inited = true;
		}

		private IEnumerator InitCour()
		{
			yield return new WaitForEndOfFrame ();
			Init ();
		}

		public MoveResult MoveByDirrection(float moveAmount, Vector3 currentPosition, PathTransition transition, Vector2 moveDirrection)
		{
			float currentMult = transition.velocityMult;
			// Each pass spends budget on the current segment, and leftover budget moves on to the
			// next transition. Example: with 2 units left, multiplier 1 and a next multiplier of
			// 2, nextMult = Lerp(1,2,0.3) = 1.3 and the budget grows by 2*0.3 to 2.6, so faster
			// edges stretch the remaining move and slower ones shrink it.
			while (moveAmount > 0) {
				currentPosition = MoveFollowPath (currentPosition, ref moveAmount, transition);

				if (moveAmount > 0f) {
					transition = transition.toNode.GetNextTransitionByDirrection (moveDirrection);

					// A missing or inactive next transition fails the whole move, and the result
					// carries only isFail.
					if (transition == null||!transition.active) {
						return new MoveResult{ isFail = true };
					}

					float nextMult = Mathf.Lerp(currentMult, transition.velocityMult, 0.3f);

					moveAmount -= moveAmount*(currentMult-nextMult);

					currentMult = nextMult;

				}



			}

			return new MoveResult{
				transition = transition,
				position = currentPosition
			};
		}

		protected Vector3 MoveFollowPath(Vector3 startPosition, ref float moveAmount, PathTransition transition)
		{
			Vector3 direction = transition.fromNode.GetDirrection (transition.toNode);
			
			Vector3 newPosition = startPosition + direction * moveAmount;
			
			float differentPath = 0;
			PointToSegmentPosition point = GetObjectPositionInPathSegment (transition.fromNode.globalPosition, transition.toNode.globalPosition, newPosition);
			// Any result other than BETWEEN, including a point off the segment's line, places the
			// object on the end node and charges only the distance from the start to that node.
			if(point==PointToSegmentPosition.BETWEEN)
			{
				// Normal movement. New position is between range
				differentPath=moveAmount;
			}
			else {
				// The New position does not belong to the path segment, so fit in node position
				differentPath = (startPosition - transition.toNode.globalPosition).magnitude;

				newPosition = transition.toNode.globalPosition;
			}
			moveAmount -= differentPath;
			return newPosition;
		}
		
		
		public static PointToSegmentPosition GetObjectPositionInPathSegment(Vector3 from, Vector3 to, Vector3 pos)
		{				
			PointToSegmentPosition res = PointToSegmentPosition.DONTBELONG;
			
			Vector3 p1 = to - from;
			Vector3 p2 = from - to;
			
			Vector3 p3 = pos - from;
			Vector3 p4 = pos - to;			
			
			
			// The point counts as on the segment's line when the sine of the angle between from→to
			// and from→pos, scaled by both lengths, comes out zero after
			// EngineHelper.RoundByEpsilon.
			bool angleIs180 = p1.magnitude * p3.magnitude * EngineHelper.RoundByEpsilon(
				System.Math.Sin(EngineHelper.ToRadians(Vector3.Angle(p1, p3)))) == 0;		
			
			// Example with from (0,0) and to (2,0): pos (1,0) gives Dot(p3,p4) = -1, so BETWEEN;
			// pos (3,0) gives 3 and Dot(p1,p3) = 6, so BEYOND; pos (-1,0) fails both and
			// Dot(p2,p4) = 6 gives BEHIND.
			bool lastPointInFront = EngineHelper.RoundByEpsilon(Vector3.Dot(p3, p4)) <=0;
			bool commonPointInFront = EngineHelper.RoundByEpsilon(Vector3.Dot(p1, p3))>=0;
			
			bool firstPointInFront = EngineHelper.RoundByEpsilon(Vector3.Dot(p2, p4))>=0;
			
			if(angleIs180)
			{
				if(lastPointInFront)
				{
					res = PointToSegmentPosition.BETWEEN;
				}
				else if(commonPointInFront)
				{
					res = PointToSegmentPosition.BEYOND;
				}
				else if(firstPointInFront)
				{
					res = PointToSegmentPosition.BEHIND;
				}
			}
			
			
			return res;
		}
	}

	public class MoveResult
	{
		public PathTransition transition;
		public Vector3 position;
		public float speed;

		public bool isFail;

		public MoveResult(){
		}
	}

	public class PathTransition
	{
		public readonly PathNode toNode;
		public readonly PathNode fromNode;

		public float velocityMult=1;

		public bool active = true;

		public PathTransition(PathNode toNode, PathNode fromNode)
		{
			this.toNode = toNode;
			this.fromNode = fromNode;
		}

		/// <summary>
		/// Keeps the same node references but copies velocityMult and active, so the copy's flags
		/// can change separately.
		/// </summary>
		public PathTransition Copy()
		{
			return new PathTransition (toNode, fromNode) {
				velocityMult = this.velocityMult,
				active = this.active
			};
		}
	}

}
