/*
 * Builds the walking graph for one pavement tile, choosing the layout from roadType. Each layout
 * is a set of PathNode objects in tile-local units: nodes on the tile edges are typed by side, and
 * one INTERNAL node sits between them. Init and Revert both call SetNodesByType, which replaces
 * the inherited nodes list with a graph freshly built by GetConfig. Each call therefore yields new
 * node objects, and transitions added to earlier ones are dropped. The Rename context-menu action
 * names the object after its isometric position, and the component also runs in edit mode.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Engine.Map
{
	[ExecuteInEditMode]
	public class PavmentPathElement: PathElement {
		/// <summary>
		/// Selects the layout GetConfig builds; changing it leaves the current nodes untouched
		/// until Init or Revert runs again.
		/// </summary>
		public PedestrianPathElementType roadType;

		public PavmentPathElement(){
		}

		public override void Init(){
			this.SetNodesByType ();
		}

		/// <summary>
		/// Listed in the component's inspector context menu; for example, an isoObject at position
		/// (3, 7) gives the name "pavement_3_7".
		/// </summary>
		[ContextMenu("Rename")]
		public void Rename(){
			gameObject.name = "pavement_" + isoObject.position.x + "_" + isoObject.position.y;
		}

		/// <summary>
		/// Rebuilds the graph exactly as Init does, creating new node objects rather than restoring
		/// the previous ones.
		/// </summary>
		public override void Revert(){
			this.SetNodesByType ();
		}

		private void SetNodesByType(){
			// Overwrites the inherited nodes list wholesale; nodes from a previous build are not
			// reused.
			this.nodes = this.GetConfig (this.roadType);
		}

		/// <summary>
		/// Coordinates are tile-local, with x running left to right and y bottom to top, so (0,
		/// 0.5) is the middle of the left edge and (0.5, 1) the middle of the top edge; z is always
		/// 0. Every layout is a star: each edge node links only to the INTERNAL node, and the
		/// INTERNAL node links back to all of them, so any route between sides passes through the
		/// centre. A type with no case here returns an empty list.
		/// </summary>
		private List<PathNode> GetConfig(PedestrianPathElementType type){
			List<PathNode> nodes = new List<PathNode> ();
			switch (type) {
			// Three nodes across the tile's middle row: LEFT at x 0, INTERNAL at x 0.5, RIGHT at x
			// 1.
			case PedestrianPathElementType.STRAIGHT_HORIZONTAL: 
				PathNode s1n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode s1n2 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);
				PathNode s1n3 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);

				// Links are listed from both ends; the centre is the only node with two
				// neighbours.
				s1n1.AddTransitions (new List<PathNode> (){ s1n2 });
				s1n2.AddTransitions (new List<PathNode> (){ s1n1, s1n3 });
				s1n3.AddTransitions (new List<PathNode> (){ s1n2 });

				nodes.Add (s1n1);
				nodes.Add (s1n2);
				nodes.Add (s1n3);				
				break;
			// Same shape turned upright: DOWN at y 0, INTERNAL at y 0.5, TOP at y 1.
			case PedestrianPathElementType.STRAIGHT_VERTICAL: 
				PathNode s2n1 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode s2n2 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);
				PathNode s2n3 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);

				s2n1.AddTransitions (new List<PathNode> (){ s2n2 });
				s2n2.AddTransitions (new List<PathNode> (){ s2n1, s2n3 });
				s2n3.AddTransitions (new List<PathNode> (){ s2n2 });

				nodes.Add (s2n1);
				nodes.Add (s2n2);
				nodes.Add (s2n3);				
				break;
			// Joins the LEFT and DOWN sides through the centre; no RIGHT or TOP node exists, so
			// the tile connects to neighbours only on those two sides.
			case PedestrianPathElementType.CORNER_LEFT: 
				PathNode c1n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode c1n2 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode c1n3 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c1n1.AddTransitions (new List<PathNode> (){ c1n3 });
				c1n2.AddTransitions (new List<PathNode> (){ c1n3 });
				c1n3.AddTransitions (new List<PathNode> (){ c1n1, c1n2 });

				nodes.Add (c1n1);
				nodes.Add (c1n2);
				nodes.Add (c1n3);				
				break;
			// Joins the RIGHT and TOP sides through the centre.
			case PedestrianPathElementType.CORNER_RIGHT:
				PathNode c2n1 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);
				PathNode c2n2 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);
				PathNode c2n3 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c2n1.AddTransitions (new List<PathNode> (){ c2n3 });
				c2n2.AddTransitions (new List<PathNode> (){ c2n3 });
				c2n3.AddTransitions (new List<PathNode> (){ c2n1, c2n2 });

				nodes.Add (c2n1);
				nodes.Add (c2n2);
				nodes.Add (c2n3);				
				break;
			// Joins the LEFT and TOP sides through the centre.
			case PedestrianPathElementType.CORNER_TOP: 
				PathNode c3n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode c3n2 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);
				PathNode c3n3 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c3n1.AddTransitions (new List<PathNode> (){ c3n3 });
				c3n2.AddTransitions (new List<PathNode> (){ c3n3 });
				c3n3.AddTransitions (new List<PathNode> (){ c3n1, c3n2 });

				nodes.Add (c3n1);
				nodes.Add (c3n2);
				nodes.Add (c3n3);				
				break;
			// Joins the RIGHT and DOWN sides through the centre.
			case PedestrianPathElementType.CORNER_BOTTOM: 
				PathNode c4n1 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);
				PathNode c4n2 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode c4n3 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c4n1.AddTransitions (new List<PathNode> (){ c4n3 });
				c4n2.AddTransitions (new List<PathNode> (){ c4n3 });
				c4n3.AddTransitions (new List<PathNode> (){ c4n1, c4n2 });

				nodes.Add (c4n1);
				nodes.Add (c4n2);
				nodes.Add (c4n3);				
				break;
			// Four-way crossing with all four edge nodes plus the centre, five nodes in all; as in
			// the corner and three-way layouts, the centre is added to the list last.
			case PedestrianPathElementType.CROSS_FOUR: 
				PathNode c5n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode c5n2 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);
				PathNode c5n3 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);
				PathNode c5n4 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode c5n5 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c5n1.AddTransitions (new List<PathNode> (){ c5n5 });
				c5n2.AddTransitions (new List<PathNode> (){ c5n5 });
				c5n3.AddTransitions (new List<PathNode> (){ c5n5 });
				c5n4.AddTransitions (new List<PathNode> (){ c5n5 });
				c5n5.AddTransitions (new List<PathNode> (){ c5n1, c5n2, c5n3, c5n4 });

				nodes.Add (c5n1);
				nodes.Add (c5n2);
				nodes.Add (c5n3);
				nodes.Add (c5n4);
				nodes.Add (c5n5);				
				break;
			// Three-way: LEFT, TOP and DOWN, with no RIGHT node.
			case PedestrianPathElementType.CROSS_LEFT: 
				PathNode c6n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode c6n2 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);
				PathNode c6n3 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode c6n4 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c6n1.AddTransitions (new List<PathNode> (){ c6n4 });
				c6n2.AddTransitions (new List<PathNode> (){ c6n4 });
				c6n3.AddTransitions (new List<PathNode> (){ c6n4 });
				c6n4.AddTransitions (new List<PathNode> (){ c6n1, c6n2, c6n3 });

				nodes.Add (c6n1);
				nodes.Add (c6n2);
				nodes.Add (c6n3);
				nodes.Add (c6n4);			
				break;
			// Three-way: LEFT, RIGHT and DOWN, with no TOP node.
			case PedestrianPathElementType.CROSS_BOTTOM:
				PathNode c7n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode c7n2 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);
				PathNode c7n3 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode c7n4 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c7n1.AddTransitions (new List<PathNode> (){ c7n4 });
				c7n2.AddTransitions (new List<PathNode> (){ c7n4 });
				c7n3.AddTransitions (new List<PathNode> (){ c7n4 });
				c7n4.AddTransitions (new List<PathNode> (){ c7n1, c7n2, c7n3 });

				nodes.Add (c7n1);
				nodes.Add (c7n2);
				nodes.Add (c7n3);
				nodes.Add (c7n4);			
				break;
			// Three-way: RIGHT, TOP and DOWN, with no LEFT node.
			case PedestrianPathElementType.CROSS_RIGHT: 
				PathNode c8n1 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);
				PathNode c8n2 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);
				PathNode c8n3 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode c8n4 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c8n1.AddTransitions (new List<PathNode> (){ c8n4 });
				c8n2.AddTransitions (new List<PathNode> (){ c8n4 });
				c8n3.AddTransitions (new List<PathNode> (){ c8n4 });
				c8n4.AddTransitions (new List<PathNode> (){ c8n1, c8n2, c8n3 });

				nodes.Add (c8n1);
				nodes.Add (c8n2);
				nodes.Add (c8n3);
				nodes.Add (c8n4);			
				break;
			// Three-way: LEFT, RIGHT and TOP, with no DOWN node.
			case PedestrianPathElementType.CROSS_TOP:
				PathNode c9n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode c9n2 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.RIGHT);
				PathNode c9n3 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.TOP);
				PathNode c9n4 = new PathNode (this, new Vector3 (0.5f, 0.5f, 0f), PathNodeType.INTERNAL);

				c9n1.AddTransitions (new List<PathNode> (){ c9n4 });
				c9n2.AddTransitions (new List<PathNode> (){ c9n4 });
				c9n3.AddTransitions (new List<PathNode> (){ c9n4 });
				c9n4.AddTransitions (new List<PathNode> (){ c9n1, c9n2, c9n3 });

				nodes.Add (c9n1);
				nodes.Add (c9n2);
				nodes.Add (c9n3);
				nodes.Add (c9n4);			
				break;
			// Spans two units but still uses three nodes: ends at x 0 and x 2, centre at x 1, so
			// each hop covers one unit instead of half a unit.
			case PedestrianPathElementType.STRAIGHT_HORIZONTAL_2X:
				PathNode bs1n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode bs1n2 = new PathNode (this, new Vector3 (1f, 0.5f, 0f), PathNodeType.INTERNAL);
				PathNode bs1n3 = new PathNode (this, new Vector3 (2f, 0.5f, 0f), PathNodeType.RIGHT);

				bs1n1.AddTransitions (new List<PathNode> (){ bs1n2 });
				bs1n2.AddTransitions (new List<PathNode> (){ bs1n1, bs1n3 });
				bs1n3.AddTransitions (new List<PathNode> (){ bs1n2 });

				nodes.Add (bs1n1);
				nodes.Add (bs1n2);
				nodes.Add (bs1n3);				
				break;
			// Vertical two-unit version: DOWN at y 0, centre at y 1, TOP at y 2.
			case PedestrianPathElementType.STRAIGHT_VERTICAL_2X: 
				PathNode bs2n1 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode bs2n2 = new PathNode (this, new Vector3 (0.5f, 1f, 0f), PathNodeType.INTERNAL);
				PathNode bs2n3 = new PathNode (this, new Vector3 (0.5f, 2f, 0f), PathNodeType.TOP);

				bs2n1.AddTransitions (new List<PathNode> (){ bs2n2 });
				bs2n2.AddTransitions (new List<PathNode> (){ bs2n1, bs2n3 });
				bs2n3.AddTransitions (new List<PathNode> (){ bs2n2 });

				nodes.Add (bs2n1);
				nodes.Add (bs2n2);
				nodes.Add (bs2n3);				
				break;
			// Spans four units: ends at x 0 and x 4, centre at x 2, so each hop covers two units.
			case PedestrianPathElementType.STRAIGHT_HORIZONTAL_4X: 
				PathNode bs3n1 = new PathNode (this, new Vector3 (0f, 0.5f, 0f), PathNodeType.LEFT);
				PathNode bs3n2 = new PathNode (this, new Vector3 (2f, 0.5f, 0f), PathNodeType.INTERNAL);
				PathNode bs3n3 = new PathNode (this, new Vector3 (4f, 0.5f, 0f), PathNodeType.RIGHT);

				bs3n1.AddTransitions (new List<PathNode> (){ bs3n2 });
				bs3n2.AddTransitions (new List<PathNode> (){ bs3n1, bs3n3 });
				bs3n3.AddTransitions (new List<PathNode> (){ bs3n2 });

				nodes.Add (bs3n1);
				nodes.Add (bs3n2);
				nodes.Add (bs3n3);				
				break;
			// Vertical four-unit version: DOWN at y 0, centre at y 2, TOP at y 4.
			case PedestrianPathElementType.STRAIGHT_VERTICAL_4X: 
				PathNode bs4n1 = new PathNode (this, new Vector3 (0.5f, 0f, 0f), PathNodeType.DOWN);
				PathNode bs4n2 = new PathNode (this, new Vector3 (0.5f, 2f, 0f), PathNodeType.INTERNAL);
				PathNode bs4n3 = new PathNode (this, new Vector3 (0.5f, 4f, 0f), PathNodeType.TOP);

				bs4n1.AddTransitions (new List<PathNode> (){ bs4n2 });
				bs4n2.AddTransitions (new List<PathNode> (){ bs4n1, bs4n3 });
				bs4n3.AddTransitions (new List<PathNode> (){ bs4n2 });

				nodes.Add (bs4n1);
				nodes.Add (bs4n2);
				nodes.Add (bs4n3);				
				break;
			}
			return nodes;
		}
	}
}
