/*
 * Builds one connected path graph out of the PathElements under this object. On Awake each element
 * is initialised, and coincident external nodes of different elements are merged so a shared
 * border point becomes a single node. A reverse lookup from every node to the transitions that
 * enter it is then cached, and every node is reset to the default colour. Position queries find
 * the element whose rect holds a point and its nearest node. SetConnections can also be run from
 * the context menu, and the cached lookup is available only after it finishes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Engine.Map
{
	public class PathElementsGroupController : MonoBehaviour {

		protected PathElement[] _pathElements;
		protected Dictionary<PathNode, List<PathTransition>> _toNodeTransitionsMap;
		private bool _connected=false;

		protected Color HIGHLIGHTED_NODE_COLOR = Color.red;

		protected virtual void Awake()
		{
			_pathElements = GetElements();
			foreach (var item in _pathElements) {
				item.Init ();
			}
			SetConnections ();

			foreach (var item in _pathElements) {
				item.SetAllNodesColor (PathNode.DEFAULT_NODE_COLOR);
			}
		}

		private void FillToNedesConnections()
		{
			// Keyed by every node left after merging; it is filled after ConnectWithNeighbors, so
			// merged-away nodes get no entry.
			_toNodeTransitionsMap = new Dictionary<PathNode, List<PathTransition>> ();
			foreach (var element in _pathElements) {
				foreach (var node in element.nodes) {
					
					_toNodeTransitionsMap.Add (node, GetAllTransitionsToThisNode (node));
				}
			}
		}

		private List<PathTransition> GetAllTransitionsToThisNode(PathNode toNode)
		{
			List<PathTransition> transitions = new List<PathTransition>(); 

			foreach (var element in _pathElements) {
				foreach (var node in element.nodes) {
					foreach (var transition in node.transitions) {
						if(transition.toNode==toNode){
							transitions.Add (transition);
							}
						}
					}
				}
			return transitions;
		}

		public PathNode GetPathNodeByIsoPos(Vector3 isoPos)
		{
			PathElement element = GetPathElementByIsoPos (isoPos);

			// The position is made local by subtracting the element's isoObject position before
			// the nearest-node search; the point has to fall inside some element's rect.
			return element.GetNearestRoadNode(isoPos-element.isoObject.position);
		}

		public PathElement GetPathElementByIsoPos(Vector3 isoPos){
			foreach (var item in _pathElements) {
				if (item.RectContainsPos (isoPos))
					return item;
			}
			return null;
		}

		#region Connection Editor
		[ContextMenu("Set Connections")]
		public void SetConnections()
		{
			_pathElements = GetElements ();

			List<PathNode> allExternalNodes = new List<PathNode>();
			foreach (var element in _pathElements) {
				allExternalNodes.AddRange (element.GetExternalNodes ());
			}

			foreach (var element in _pathElements) {
				ConnectWithNeighbors (allExternalNodes, element);
			}

			FillToNedesConnections ();
			_connected = true;
		}

		[ContextMenu("Rename elements by Pos")]
		public void RenameElementsByPos()
		{
			_pathElements = GetElements ();

			foreach (var element in _pathElements) {

				// Example: an element at iso position (3,5) becomes path_element_3_5; any element
				// already holding that name, including one renamed earlier in the loop, is
				// suffixed _copy first.
				string newName = GetElementNamePrefix() + element.isoObject.position.x + "_" + element.isoObject.position.y;

				List<PathElement> similar =_pathElements.Where(it=>it.name == newName).ToList();

				similar.ForEach(it=>it.name = newName + "_copy");

				element.name = newName;
			}
		}

		internal virtual string GetElementNamePrefix()
		{
			return "path_element_";
		}

		protected virtual PathElement[] GetElements()
		{
			return gameObject.GetComponentsInChildren<PathElement> ();
		}

		private void ConnectWithNeighbors(List<PathNode> allExternalNodes, PathElement element)
		{

			List<PathNode> externalNodes = element.GetExternalNodes ();

			foreach (var thisExternalNode in externalNodes) {

				// Nodes other than this one that lie within 0.02 units of its global position are
				// treated as the same point.
				List<PathNode> neighbors = allExternalNodes.Where (it => {
					float distance = (it.globalPosition - thisExternalNode.globalPosition).magnitude;
					return distance<=0.02f && it!=thisExternalNode; }).ToList ();


				foreach (var neighbor in neighbors) {
					// Copies the neighbour's outgoing transitions onto this node, skipping any
					// that lead back to this node.
					foreach (var transition in neighbor.transitions.ToList()) {
						if(!thisExternalNode.transitions.Contains(transition))
						{
							if(transition.toNode!=thisExternalNode){
							thisExternalNode.AddTransition (transition.toNode);
							}
						}

					}
					
					// Every transition entering the neighbour is re-pointed at this node by adding
					// a new one from the same source and removing the old.
					List<PathTransition> removeas = CalculateAllTransitionToThisNode (neighbor);
					foreach (var remtran in removeas) {
						remtran.fromNode.AddTransition (thisExternalNode);
						remtran.fromNode.RemoveTransition (remtran);
					}

					// Removing the neighbour from its element and from the shared list stops it
					// from being merged again when its own element's turn comes.
					neighbor.pathElement.nodes.Remove (neighbor);
					allExternalNodes.Remove (neighbor);
				}

			}
		}

		public List<PathTransition> GetAllTransitionToThisNode(PathNode node)
		{
			// Returns null before SetConnections has run or for a node that was not present at
			// that time.
			if (_connected&&_toNodeTransitionsMap.ContainsKey (node))
				return _toNodeTransitionsMap [node];
			return null;
		}

		public List<PathTransition> CalculateAllTransitionToThisNode(PathNode node)
		{
			List<PathTransition> transitions = new List<PathTransition> ();

			foreach (var element in _pathElements) {
				transitions.AddRange (element.GetLocalTransitionToThisNode (node));
			}

			return transitions;
		}

		public void HighlightPath(List<PathNode> path){
		}

		#endregion
	}
}
