/*
 * Draws a dotted route with an arrow at its end between two path nodes, as one tutorial step.
 * Invoke finds the node path, and DrawPath turns it into evenly spaced points through
 * GetNormalizedPathPoints, placing a dot instance under the container at each point.
 * GetNormalizedPathPoints walks the path segment by segment with MoveFollowPath and carries
 * leftover distance across nodes. GethPathLenght supplies the total length used to size the steps.
 * The step completes as soon as the objects are created.
 */
using Engine.Map;
using IsoTools;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Engine.Tutorial {
	/// <summary>
	/// Highlight road.
	/// </summary>
	public class HighlightRoad : TutorialActionBase {
		private PathNode _to;
		private PathNode _from;
		
		private List<PathNode> _path;
		private GameObject _pathDotPref;
		private GameObject _pathArrowPref;
		private GameObject _pathObjectsContainer;

		public HighlightRoad(PathNode from, PathNode to, GameObject pathDotPref, GameObject pathArrowPref, GameObject pathObjectsContainer) {
			_from = from;
			_to = to;
			_pathDotPref = pathDotPref;
			_pathArrowPref = pathArrowPref;
			_pathObjectsContainer = pathObjectsContainer;
		}
		
		public override void Invoke() {
			// GetNormalizedPathPoints reads path[0] and path[1], so the found path needs at least
			// two nodes.
			_path = PathFinding.FindPach(_from, _to);
			
			DrawPath();

			completed = true;
		}

		private void DrawPath() {
			List<Vector3> normalizedPathPoints = GetNormalizedPathPoints(2f, _path);
			Vector3 lastPos = Vector3.zero;
			foreach (var nodePos in normalizedPathPoints) {
				GameObject inst = GameObject.Instantiate(_pathDotPref, _pathObjectsContainer.transform, false);
				IsoObject iso = inst.GetComponent<IsoObject>();
				// The dot is shifted back by half its iso size in x and y so it is centred on the
				// point; lastPos keeps the final dot's spot for the arrow.
				lastPos = nodePos - new Vector3(iso.size.x * 0.5f, iso.size.y * 0.5f);
				
				iso.position = lastPos;
			}
			
			GameObject arrowInst = GameObject.Instantiate(_pathArrowPref, _pathObjectsContainer.transform, false);
			IsoObject arrowIso = arrowInst.GetComponent<IsoObject>();
			arrowIso.position = lastPos;

		}

		private List<Vector3> GetNormalizedPathPoints(float moveDelta, List<PathNode> path) {
			Vector3 visualOffset = new Vector3(0,0,0.2f);
			List<Vector3> res = new List<Vector3> ();
			
			PathNode fromNode = path [0];
			PathNode toNode = path [1];
			Vector3 newPos = fromNode.globalPosition;
			float pathLenght = GethPathLenght (path);
	
			// The step is rounded so the length divides evenly. Length 5 with moveDelta 2 gives
			// ceil(2.5) = 3 steps of about 1.67 each, so the last point lands on the end node with
			// no short final gap.
			float pathStepsCount = Mathf.Ceil (pathLenght / moveDelta);
			moveDelta = pathLenght / pathStepsCount;
	
			res.Add (newPos + visualOffset);

			bool gotToTheAndo = false;
			while (!gotToTheAndo) {
				float moveLenght = moveDelta;
				while (moveLenght > 0f) {
					newPos = MoveFollowPath (newPos, ref moveLenght, fromNode, toNode);
					// Leftover distance means toNode was reached, so the walk moves on to the next
					// segment, or stops when toNode is the last node, leaving newPos at the path
					// end.
					if (moveLenght > 0f) {
						if (path.Count > path.IndexOf (toNode) + 1) {
							fromNode = toNode;
							toNode = path [path.IndexOf (fromNode) + 1];
						} else {
							gotToTheAndo = true;
							break;
						}
					}
				}
				res.Add (newPos + visualOffset);
			}
			
			return res;
		}

		private static float GethPathLenght(List<PathNode> path) {
			float lookAhedLenght = 0f;
			PathNode prevNode = path [0];
			for (int i = 1,len = path.Count;i < len;i++) {
				lookAhedLenght += (path[i].globalPosition - prevNode.globalPosition).magnitude;
				prevNode = path[i];
			}
			return lookAhedLenght;
		}
		
		/// <summary>
		/// Moves the object one fixed step along it path.
		/// NOTE: moveAmount can change, because of shotening last step to the node position.
		/// </summary>
		/// <returns>The follow path.</returns>
		/// <param name="startPosition">Start position.</param>
		/// <param name="moveAmount">Move amount.</param>
		protected Vector3 MoveFollowPath(Vector3 startPosition, ref float moveAmount, PathNode fromNode, PathNode toNode) {
			Vector3 direction = fromNode.GetDirrection (toNode);
			Vector3 newPos = startPosition + direction * moveAmount;
			float leftMove;
			PointToSegmentPosition toSegment = PathMovingObject.GetObjectPositionInPathSegment (fromNode.globalPosition, toNode.globalPosition, newPos);
			// Outside the segment means the step overshot toNode. Only the distance to toNode is
			// consumed, and the rest stays in moveAmount for the next segment.
			if (toSegment == PointToSegmentPosition.BETWEEN) {
				leftMove = moveAmount;
			} else {
				// Overshoot,cut.
				leftMove = (startPosition - toNode.globalPosition).magnitude;
				newPos = toNode.globalPosition;
			}
			moveAmount -= leftMove;
			return newPos;
		}
	}
}
