/*
 * Describes one map tile of a path network: a list of PathNodes whose positions are tested against
 * the tile's isometric rectangle. External (non-INTERNAL) nodes are the ones a group controller
 * merges with neighbouring tiles. The transition helpers and the nearest-node search work only on
 * this element's own node list. Init and Revert are empty hooks for subclasses.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IsoTools;

namespace Engine.Map
{
	public class PathElement : MapElement {

		public List<PathNode> nodes;

		public bool debugDraw=true;

		public Rect GetIsoObjectRect()
		{
			return new Rect (isoObject.position.x, isoObject.position.y, isoObject.size.x, isoObject.size.y);
		}

		public Vector3 centerGlobalPos{ 
			get{ 
				// Example: position (2,4,1) and size (2,2,3) give (3,5,2.5), then z is cleared to
				// (3,5,0).
				Vector3 center = isoObject.position + 0.5f * isoObject.size;
				center.z = 0;
				return center;	
			}
		}

		public virtual void Init()
		{
		}

		public virtual void Revert()
		{

		}
		public virtual Rect GetRect()
		{
			Rect rect = GetIsoObjectRect ();
			return rect;
		}

		/// <summary>
		/// Unity's Rect.Contains includes the lower x and y edges and excludes the upper ones, so a
		/// point on a shared border belongs to the element whose rect starts there.
		/// </summary>
		public bool RectContainsPos(Vector3 isoPos)
		{
			return GetRect().Contains (new Vector2(isoPos.x, isoPos.y) );
		}

		#region Nodes
		public List<PathNode> GetExternalNodes()
		{
			// Any exception is logged and turns into a null result rather than an empty list.
			try{
			return nodes.Where (it => it.type != PathNodeType.INTERNAL).ToList ();
			}
			catch(System.Exception ex){
				Debug.LogError (ex.Message);
				return null;
			}
		}

		public PathNode GetExternalNode(PathNodeType dirrection)
		{
			// First throws if no node has the given type.
			return nodes.Where (it => it.type == dirrection).First ();
		}

		public PathNode[] GetInternalNodes()
		{
			return nodes.Where (it => it.type == PathNodeType.INTERNAL).ToArray ();
		}

		public PathNode GetNodeByDirrection(PathNodeType dirrection)
		{
			// First throws if no node has the given type.
			return nodes.Where (it => it.type == dirrection).First ();
		}

		public void RemoveNode(PathNode node)
		{
			nodes.Remove (node);
		}

		#endregion
	


		#region Transitions
		public List<PathTransition> GetLocalTransitionToThisNode(PathNode node)
		{
			List<PathTransition> transitions = new List<PathTransition> ();

			foreach (var thisNode in nodes) {
				
				if (thisNode != node && thisNode.HasTransitionTo (node)) {
					transitions.Add (thisNode.TransitonToNode (node));
				}

			}

			return transitions;
		}
		#endregion

		#region Helpers
		public PathNode GetNearestRoadNode (Vector3 localPos)
		{  
			// Starts from the first node and replaces it only on a strictly shorter distance, so
			// ties keep the earlier node; an empty list yields null.
			PathNode nearest = nodes.FirstOrDefault ();


			for (int i = 0; i < nodes.Count; i++) {				
				if ((localPos - nodes [i].localPosition).magnitude < (localPos - nearest.localPosition).magnitude) {
					nearest = nodes [i];
				}
			}

			return nearest;
		}

		public void SetAllNodesColor(Color color)
		{
			foreach (var node in nodes) {
				node.nodeColor = color;
			}
		}
		#endregion
	}
}
