/*
 * A* search over PathNodes joined by their transitions. The open set is scanned linearly for the
 * lowest fCost, with ties going to the lower hCost. Costs are written onto the PathNode instances.
 * Parents are kept in a per-call dictionary that RetracePath walks back from the target.
 */
using System.Collections.Generic;
namespace Engine.Map
{
	public class PathFinding
	{
		public PathFinding ()
		{
		}

		public static List<PathNode> FindPach(PathNode startNode, PathNode targetNode){

			List<PathNode> pathFind=new List<PathNode>();

			List<PathNode> openSet = new List<PathNode>();
			
			HashSet<PathNode> closedSet = new HashSet<PathNode>();

			Dictionary<PathNode, PathNode> DictParentNode = new Dictionary<PathNode, PathNode> ();
			
			openSet.Add(startNode);
			
			while (openSet.Count > 0)
			{				
				PathNode currentNode = openSet[0];
				
				for (int i = 1; i < openSet.Count; i++)
				{					
					if (openSet[i].fCost < currentNode.fCost || openSet[i].fCost == currentNode.fCost && openSet[i].hCost < currentNode.hCost)
					{
						currentNode = openSet[i];
					}
				}
				

				openSet.Remove(currentNode);
				
				closedSet.Add(currentNode);
				
				// An unreachable target ends the loop once the open set empties, leaving an empty
				// list; a start equal to the target returns just that node.
				if (currentNode == targetNode)
				{
					pathFind = RetracePath(startNode, targetNode, DictParentNode);
					break;
				}
				
				foreach (var transition in currentNode.transitions)
				{
					PathNode neighbour = transition.toNode;

					if ( closedSet.Contains(neighbour))
						continue;					

					int newMovementCostToNeighbour = currentNode.gCost + currentNode.GetDistance(neighbour);
					if (newMovementCostToNeighbour < neighbour.gCost || !openSet.Contains(neighbour))
					{
						neighbour.gCost = newMovementCostToNeighbour;
						neighbour.hCost = neighbour.GetDistance(targetNode);
						

						if(DictParentNode.ContainsKey(neighbour))
						{
							DictParentNode[neighbour] = currentNode;
						}
						else
						{
							DictParentNode.Add(neighbour, currentNode);
						}
						if (!openSet.Contains(neighbour))
							openSet.Add(neighbour);
					}		
				}
			}

			return pathFind;
		}
		
		/// <summary>
		/// Follows parent links from finish to start, adds start, then reverses; for a chain A→B→C
		/// it collects C, B, A and returns A, B, C.
		/// </summary>
		static List<PathNode> RetracePath(PathNode start, PathNode finish, Dictionary<PathNode, PathNode> parentMap)
		{
			List<PathNode> path = new List<PathNode>();
 			PathNode currentNode = finish;
			
			while (currentNode != start)
			{
				path.Add(currentNode);
				currentNode = parentMap[currentNode];
			}
			path.Add(start);
			path.Reverse();
			return path;
		}
	}


}
