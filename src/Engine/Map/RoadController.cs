/*
 * Supplies the base group controller with the MapRoad components under this object and adds
 * helpers over PathNode transitions. GetNodesByLevel gathers nodes reachable within a number of
 * forward hops, and ChangePathActiveAttribute sets the active flag on every transition into and
 * out of those nodes. GetLevelToNodesMap walks incoming transitions backwards and buckets nodes by
 * hop distance.
 */
using Engine.Map;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Engine.Map
{
	public class RoadController : PathElementsGroupController {

		public RoadController(){
		}

		override protected PathElement[] GetElements(){
			// Includes a MapRoad on this object itself as well as on its descendants.
			return this.gameObject.GetComponentsInChildren<MapRoad>();
		}

		internal override string GetElementNamePrefix(){
			return "road_";
		}

		public void ChangePathActiveAttribute(PathNode startNode, int level, bool isActive){
			List<PathNode> nodes = this.GetNodesByLevel (startNode, level);
			foreach (PathNode node in nodes) {
				this.ChangeNodeActiveAttribute (node, isActive);
			}
		}

		public void ChangeNodeActiveAttribute(PathNode node, bool isActive){
			foreach (PathTransition t in GetAllTransitionToThisNode(node)) {
				t.active = isActive;
			}
			foreach (PathTransition t in node.transitions) {
				t.active = isActive;
			}
		}

		public List<PathNode> GetNodesByLevel(PathNode node, int level){
			List<PathNode> list = new List<PathNode> ();
			list.Add (node);
			// Each pass expands from a snapshot of the list, so level 2 from A with links A→B→C
			// returns [A, B, C]; level 0 returns only the start node.
			for (int i = 1; i <= level; i++) {
				PathNode[] nodes = list.ToArray ();
				foreach (PathNode _node in nodes) {
					foreach (PathTransition transition in _node.transitions) {
						if (!list.Contains (transition.toNode)) {
							list.Add (transition.toNode);
						}
					}
				}
			}
			return list;
		}

		public Dictionary<int, List<PathNode>> GetLevelToNodesMap(PathNode node, int level){
			Dictionary<int, List<PathNode>> nodesMap = new Dictionary<int, List<PathNode>> ();
			List<PathNode> buffer, nodes, areadyUsedNodes;
			nodes = new List<PathNode> (){ node };
			areadyUsedNodes = new List<PathNode> () { node };
			nodesMap.Add (0, nodes);
			for(int i = 1; i <= level; i++){
				buffer = new List<PathNode> ();
				foreach (PathNode _node in nodes) {
					// Follows incoming transitions, so each level holds predecessors; a node
					// placed at a lower level is never repeated, and a level with no new nodes
					// maps to an empty list.
					foreach (PathTransition transition in _toNodeTransitionsMap[_node]) {
						if (!buffer.Contains (transition.fromNode) && !areadyUsedNodes.Contains(transition.fromNode)) {
							buffer.Add (transition.fromNode);
							areadyUsedNodes.Add (transition.fromNode);
						}
					}
				}
				nodesMap.Add (i, buffer);
				nodes = buffer;
			}
			return nodesMap;
		}
	}
}
