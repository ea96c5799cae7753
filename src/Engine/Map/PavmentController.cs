/*
 * Specialises the path group for pavement. Only PavmentPathElement children are gathered, and
 * element names use a pavement prefix. After the base setup, the CitizenInteresPoint components
 * found on those elements are collected.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Engine.Map
{
	public class PavmentController : PathElementsGroupController 
	{
		public List<CitizenInteresPoint> interestNodes;

		protected override void Awake()
		{
			base.Awake();

			interestNodes = new List<CitizenInteresPoint> ();
			foreach (var item in _pathElements) {
				CitizenInteresPoint point = item.GetComponent<CitizenInteresPoint> ();
				if (point != null) {
					interestNodes.Add (point);
				}
			}
		}

		protected override PathElement[] GetElements()
		{ 
			return this.gameObject.GetComponentsInChildren<PavmentPathElement> ();
		}

		internal override string GetElementNamePrefix()
		{
			return "pavment_";
		}

		[ContextMenu("Test")]
		private void Test()
		{
			PavmentController pavment = GetComponent<PavmentController> ();
			foreach (var nodeA in pavment.interestNodes) {
				foreach (var nodeB in pavment.interestNodes.Where(it=>it!=nodeA)) {
					List<PathNode> path = PathFinding.FindPach (nodeA.PathNode, nodeB.PathNode);
					// Logs every ordered pair of interest points whose path has fewer than two
					// nodes, which covers unreachable pairs (empty result) and pairs sharing one
					// node.
					if(path.Count<2){
						Debug.Log(nodeA.name+" "+nodeB.name);
					}
				}
			}
		}
	}
}
