/*
 * A node in a path graph, placed at an offset from its owning path element's iso object, with
 * outgoing PathTransition links to other nodes. Cost fields, which fCost sums, and GetDistance
 * feed a path search. Direction queries pick the outgoing link best aligned with a given vector.
 */
using System.Collections.Generic;
using System.Linq;
using Engine.Helpers;
using IsoTools;
using UnityEngine;
namespace Engine.Map
{
    public class PathNode
	{
		public static Color DEFAULT_NODE_COLOR = new Color (0, 1, 0, 0.2f);

		private PathElement _pathElement;
		private Vector3 _localPosition = new Vector3 (0, 0, 0);
		private PathNodeType _type;
		private Color _nodeColor = DEFAULT_NODE_COLOR;
		public int gCost;
		public int hCost;
		public List<PathTransition> transitions = new List<PathTransition>();

        public Vector3 globalPosition
        {
            get
            {
				// Recomputed on every read, so moving the owner's iso object moves its nodes.
				return isoObject.position + _localPosition;
            }
        }

		public PathNode (PathElement road, Vector3 position, PathNodeType type)
		{
			_pathElement = road;
			_localPosition = position;
			_type = type;
		}

		public PathTransition GetNextTransitionByDirrection(Vector3 inputDirection)
		{
			PathTransition nextNode = null;

			if (transitions.Count > 0) {
				Segment inputSegment = new Segment (globalPosition, globalPosition + inputDirection);

				// Only transitions within 89 of the input direction, as measured by Segment.Angle,
				// can win; if none qualify, null is returned. Because the test is >=, a tie goes
				// to the later transition.
				float prevMinAngle = 89f;

				foreach (var transition in transitions) {
					Segment theSegment = new Segment (globalPosition, transition.toNode.globalPosition);
					var currentAngle = Segment.Angle (inputSegment, theSegment);

					if (prevMinAngle >= currentAngle) {
						prevMinAngle = currentAngle;
						nextNode = transition;
					}
				}
			}

			return nextNode;
		}

		public PathNode Clone()
		{
			// MemberwiseClone copies references, so the clone shares the same transitions list and
			// path element.
			return MemberwiseClone() as PathNode;
		}

		public IsoObject isoObject
        {
            get
            {
				return _pathElement.isoObject;
            }
        }

		public int GetDistance(PathNode neighbour)
		{
			// Only x and y count, and each difference is truncated toward zero, so 2.7 becomes 2.
			int x = (int)Mathf.Abs (globalPosition.x - neighbour.globalPosition.x);
			int y = (int)Mathf.Abs (globalPosition.y - neighbour.globalPosition.y);

			int distHorVer;
			int dist_;
			dist_ = 0;

			if (x > y) {
				distHorVer = y;
				dist_ = x - y;
			} else {
				distHorVer = x;
				dist_ = y - x;
			}
			// Diagonal steps cost 14 and straight steps 10. For example, x=5 and y=2 give 14*2 +
			// 10*3 = 58.
			return 14 * distHorVer + 10 * dist_;
		}

		public Vector3 GetDirrection(PathNode toNode)
		{
			return (toNode.globalPosition - globalPosition).normalized;
		}

		public int fCost {
			get {
				return gCost + hCost;
			}
		}

		public void AddTransition(PathTransition transition) {
			transitions.Add (transition);
		}

		public void AddTransitions(List<PathNode> toNodes) {
			foreach (PathNode node in toNodes) {
				AddTransition (node);
			}
		}

		public void AddTransition(PathNode toNode) {
			// The new transition records this node as its source.
			transitions.Add (new PathTransition (toNode, this));
		}
		public void RemoveTransition(PathTransition transition) {
			transitions.Remove (transition);
		}
		public void RemoveTransition(PathNode node) {
			// Only the first transition to the node is removed.
			PathTransition foundTransition = TransitonToNode (node);
			if (foundTransition != null) {
				transitions.Remove (foundTransition);
			}
		}

		public List<PathNode> GetTransitionsNodes()
		{
			PathNode[] result = new PathNode[transitions.Count];

			for (int i = 0; i < transitions.Count; i++) {
				result [i] = transitions [i].toNode;
			}

			return result.ToList();
		}

		public bool HasTransitionTo(PathNode node)
		{
			return TransitonToNode (node) != null;
		}

		public PathTransition TransitonToNode(PathNode node)
		{
			// Returns the first match in list order, or null when there is none.
			return transitions.Where (it => it.toNode == node).FirstOrDefault ();
		}

		public List<PathTransition> GetSubsequentTransitions(PathNode fromNode)
		{
			List<PathTransition> result = new List<PathTransition>();

			// Returns an empty list unless fromNode is reachable from here. Otherwise every
			// transition except those leading back to fromNode is returned.
			if (HasTransitionTo (fromNode)) {
				result = transitions.Where (it => it.toNode != fromNode).ToList();
			}

			return result;
		}
		public Color nodeColor {
			set {
				_nodeColor = value;
			}
			get {
				return _nodeColor;
			}
		}
		public Vector3 localPosition {
			get {
				return _localPosition;
			}
		}
		public PathNodeType type {
			get {
				return _type;
			}
		}
		public PathElement pathElement {
			get {
				return _pathElement;
			}
		}
    }
}
