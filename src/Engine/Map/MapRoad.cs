/*
 * Gives a road tile its graph of path nodes, chosen by roadType from fixed layouts in the tile's
 * local coordinates. Init and Revert both rebuild the graph, replacing the inherited nodes list
 * with newly created PathNode objects wired by AddTransitions. Layouts mix edge nodes typed LEFT,
 * RIGHT, TOP or DOWN with INTERNAL ones. ContainsPos and GetRect both derive from
 * GetIsoObjectRect, and GetRect widens it around its centre.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Engine.Map
{
    [ExecuteInEditMode]
    public class MapRoad : PathElement
    {
        /// <summary>
        /// A value matched by no branch in GetConfig gives an empty node list.
        /// </summary>
        public MapRoadType roadType;

        /// <summary>
        /// Every call builds fresh nodes, so anything still holding the old PathNode objects keeps
        /// referring to the old graph.
        /// </summary>
        public override void Init()
        {
            SetNodesByType();
        }

        /// <summary>
        /// Only x and y are tested, so a point at any height over the tile counts.
        /// </summary>
        public bool ContainsPos(Vector3 isoPos)
        {
            return GetIsoObjectRect().Contains(new Vector2(isoPos.x, isoPos.y));
        }

        /// <summary>
        /// Moving the corner back by half the size and then doubling the size keeps the centre:
        /// rect (4, 4, 4, 4) becomes (2, 2, 8, 8), with centre (6, 6) both times.
        /// </summary>
        public override Rect GetRect()
        {
            Rect rect = GetIsoObjectRect();

            rect.position -= 0.5f * rect.size;
            rect.size *= 2;

            return rect;
        }

        /// <summary>
        /// Run from the inspector's context menu; a tile at iso position (12, 3) is renamed
        /// road_12_3.
        /// </summary>
        [ContextMenu("Rename")]
        public void Rename()
        {
            this.gameObject.name = "road_" + isoObject.position.x + "_" + isoObject.position.y;
        }

        /// <summary>
        /// Performs the same rebuild as Init, replacing the current nodes with the layout for
        /// roadType.
        /// </summary>
        public override void Revert()
        {
            SetNodesByType();
        }

        private void SetNodesByType()
        {
            nodes = GetConfig(roadType);
        }

        /// <summary>
        /// Builds a new list on each call from hard-coded local coordinates. AddTransitions is
        /// called on every node with its neighbours, and each neighbouring pair appears in both
        /// nodes' calls, except for nodeTick9 in START. Corner and START layouts use coordinates
        /// from 0 to 8; straight and crossroad layouts use 0 to 4.
        /// </summary>
        private List<PathNode> GetConfig(MapRoadType roadType)
        {
            List<PathNode> result = new List<PathNode>();

            // A curve of seven nodes runs from the DOWN node at (2, 0), through five INTERNAL
            // steps, to the RIGHT node at (8, 6). The other three corners reflect these points.
            if (roadType == MapRoadType.CORNER_TOP_LEFT)
            {
                // Along the curve, x goes 2, 2, 2.5, 3.7, 5.5, 7, 8 while y goes 0, 1, 2.5, 4.3,
                // 5.5, 6, 6.
                PathNode left = new PathNode(this, new Vector3(2, 0, 0), PathNodeType.DOWN);                
                PathNode step1 = new PathNode(this, new Vector3(2, 1, 0), PathNodeType.INTERNAL);
                PathNode step2 = new PathNode(this, new Vector3(2.5f, 2.5f, 0), PathNodeType.INTERNAL);
                PathNode step3 = new PathNode(this, new Vector3(3.7f, 4.3f, 0), PathNodeType.INTERNAL);
                PathNode step4 = new PathNode(this, new Vector3(5.5f, 5.5f, 0), PathNodeType.INTERNAL);
                PathNode step5 = new PathNode(this, new Vector3(7, 6, 0), PathNodeType.INTERNAL);
                PathNode right = new PathNode(this, new Vector3(8, 6, 0), PathNodeType.RIGHT);                

                // Each node lists the previous and next node in the chain, so the curve can be
                // walked in either direction.
                left.AddTransitions(new List<PathNode> { step1 });
                step1.AddTransitions(new List<PathNode> { left, step2 });
                step2.AddTransitions(new List<PathNode> { step1, step3 });
                step3.AddTransitions(new List<PathNode> { step2, step4 });
                step4.AddTransitions(new List<PathNode> { step3, step5 });
                step5.AddTransitions(new List<PathNode> { step4, right });
                right.AddTransitions(new List<PathNode> { step5 });

                result.Add(left);
                result.Add(step1);
                result.Add(step2);
                result.Add(step3);
                result.Add(step4);
                result.Add(step5);
                result.Add(right);
            }
            else if (roadType == MapRoadType.CORNER_TOP_RIGHT)
            {
                PathNode left = new PathNode(this, new Vector3(6, 0, 0), PathNodeType.DOWN);
                PathNode step1 = new PathNode(this, new Vector3(6, 1, 0), PathNodeType.INTERNAL);
                PathNode step2 = new PathNode(this, new Vector3(5.5f, 2.5f, 0), PathNodeType.INTERNAL);
                PathNode step3 = new PathNode(this, new Vector3(4.3f, 4.3f, 0), PathNodeType.INTERNAL);
                PathNode step4 = new PathNode(this, new Vector3(2.5f, 5.5f, 0), PathNodeType.INTERNAL);
                PathNode step5 = new PathNode(this, new Vector3(1, 6, 0), PathNodeType.INTERNAL);
                PathNode right = new PathNode(this, new Vector3(0, 6, 0), PathNodeType.LEFT);

                left.AddTransitions(new List<PathNode> { step1 });
                step1.AddTransitions(new List<PathNode> { left, step2 });
                step2.AddTransitions(new List<PathNode> { step1, step3 });
                step3.AddTransitions(new List<PathNode> { step2, step4 });
                step4.AddTransitions(new List<PathNode> { step3, step5 });
                step5.AddTransitions(new List<PathNode> { step4, right });
                right.AddTransitions(new List<PathNode> { step5 });

                result.Add(left);
                result.Add(step1);
                result.Add(step2);
                result.Add(step3);
                result.Add(step4);
                result.Add(step5);
                result.Add(right);
            }
            else if (roadType == MapRoadType.CORNER_DOWN_LEFT)
            {
                PathNode left = new PathNode(this, new Vector3(2, 8, 0), PathNodeType.TOP);
                PathNode step1 = new PathNode(this, new Vector3(2, 7, 0), PathNodeType.INTERNAL);
                PathNode step2 = new PathNode(this, new Vector3(2.5f, 5.5f, 0), PathNodeType.INTERNAL);
                PathNode step3 = new PathNode(this, new Vector3(3.7f, 3.7f, 0), PathNodeType.INTERNAL);
                PathNode step4 = new PathNode(this, new Vector3(5.5f, 2.5f, 0), PathNodeType.INTERNAL);
                PathNode step5 = new PathNode(this, new Vector3(7, 2, 0), PathNodeType.INTERNAL);
                PathNode right = new PathNode(this, new Vector3(8, 2, 0), PathNodeType.RIGHT);

                left.AddTransitions(new List<PathNode> { step1 });
                step1.AddTransitions(new List<PathNode> { left, step2 });
                step2.AddTransitions(new List<PathNode> { step1, step3 });
                step3.AddTransitions(new List<PathNode> { step2, step4 });
                step4.AddTransitions(new List<PathNode> { step3, step5 });
                step5.AddTransitions(new List<PathNode> { right, step4 });
                right.AddTransitions(new List<PathNode> { step5 });

                result.Add(left);
                result.Add(step1);
                result.Add(step2);
                result.Add(step3);
                result.Add(step4);
                result.Add(step5);
                result.Add(right);
            }
            else if (roadType == MapRoadType.CORNER_DOWN_RIGHT)
            {
                PathNode left = new PathNode(this, new Vector3(6, 8, 0), PathNodeType.TOP);
                PathNode step1 = new PathNode(this, new Vector3(6, 7, 0), PathNodeType.INTERNAL);
                PathNode step2 = new PathNode(this, new Vector3(5.5f, 5.5f, 0), PathNodeType.INTERNAL);
                PathNode step3 = new PathNode(this, new Vector3(4.3f, 3.7f, 0), PathNodeType.INTERNAL);
                PathNode step4 = new PathNode(this, new Vector3(2.5f, 2.5f, 0), PathNodeType.INTERNAL);
                PathNode step5 = new PathNode(this, new Vector3(1, 2, 0), PathNodeType.INTERNAL);
                PathNode right = new PathNode(this, new Vector3(0, 2, 0), PathNodeType.LEFT);

                left.AddTransitions(new List<PathNode> { step1 });
                step1.AddTransitions(new List<PathNode> { left, step2 });
                step2.AddTransitions(new List<PathNode> { step1, step3 });
                step3.AddTransitions(new List<PathNode> { step2, step4 });
                step4.AddTransitions(new List<PathNode> { step3, step5 });
                step5.AddTransitions(new List<PathNode> { step4, right });
                right.AddTransitions(new List<PathNode> { step5 });

                result.Add(left);
                result.Add(step1);
                result.Add(step2);
                result.Add(step3);
                result.Add(step4);
                result.Add(step5);
                result.Add(right);
            }
            else if(roadType == MapRoadType.STRAIGHT_HORIZONTAL)
            {
                PathNode left = new PathNode(this, new Vector3(0, 2, 0), PathNodeType.LEFT);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);
                PathNode right = new PathNode(this, new Vector3(4, 2, 0), PathNodeType.RIGHT);

                left.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { left, right });
                right.AddTransitions(new List<PathNode> { center });

                result.Add(left);
                result.Add(center);
                result.Add(right);
            }
            else if(roadType == MapRoadType.STRAIGHT_VERTICAL)
            {
                PathNode down = new PathNode(this, new Vector3(2, 0, 0), PathNodeType.DOWN);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);
                PathNode top = new PathNode(this, new Vector3(2, 4, 0), PathNodeType.TOP);

                down.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { down, top });
                top.AddTransitions(new List<PathNode> { center });

                result.Add(down);
                result.Add(center);
                result.Add(top);
            }
            else if (roadType == MapRoadType.START)
            {
                PathNode nodeTick1 = new PathNode(this, new Vector3(8, 5, 0), PathNodeType.INTERNAL);
                PathNode nodeTick2 = new PathNode(this, new Vector3(2, 5, 0), PathNodeType.INTERNAL);
                PathNode nodeTick3 = new PathNode(this, new Vector3(5, 8, 0), PathNodeType.INTERNAL);
                PathNode nodeTick4 = new PathNode(this, new Vector3(5, 2, 0), PathNodeType.INTERNAL);
                PathNode nodeTick5 = new PathNode(this, new Vector3(3, 3, 0), PathNodeType.INTERNAL);
                PathNode nodeTick6 = new PathNode(this, new Vector3(7, 7, 0), PathNodeType.INTERNAL);
                PathNode nodeTick7 = new PathNode(this, new Vector3(3, 7, 0), PathNodeType.INTERNAL);
                PathNode nodeTick8 = new PathNode(this, new Vector3(7, 3, 0), PathNodeType.INTERNAL);
                PathNode nodeTick9 = new PathNode(this, new Vector3(5, 5, 0), PathNodeType.INTERNAL);
                // This is the only edge node, and it joins the ring through nodeTick4 just above
                // it at (5, 2).
                PathNode nodeTick10 = new PathNode(this, new Vector3(5, 0, 0), PathNodeType.DOWN);

                nodeTick1.AddTransitions(new List<PathNode> { nodeTick6, nodeTick8});
                nodeTick2.AddTransitions(new List<PathNode> { nodeTick5, nodeTick7});
                nodeTick3.AddTransitions(new List<PathNode> { nodeTick7, nodeTick6});
                nodeTick4.AddTransitions(new List<PathNode> { nodeTick10, nodeTick5, nodeTick8});
                // nodeTick9 at the centre lists only nodeTick4, and no node lists nodeTick9.
                nodeTick9.AddTransitions(new List<PathNode> { nodeTick4});
                nodeTick5.AddTransitions(new List<PathNode> { nodeTick2, nodeTick4});
                nodeTick6.AddTransitions(new List<PathNode> { nodeTick3, nodeTick1});
                nodeTick7.AddTransitions(new List<PathNode> { nodeTick2, nodeTick3 });
                nodeTick8.AddTransitions(new List<PathNode> { nodeTick1, nodeTick4 });
                nodeTick10.AddTransitions(new List<PathNode> { nodeTick4 });

                // nodeTick10 heads the list, ahead of the ring and the centre node.
                result.Add(nodeTick10);
                result.Add(nodeTick1);
                result.Add(nodeTick2);
                result.Add(nodeTick3);
                result.Add(nodeTick4);
                result.Add(nodeTick5);
                result.Add(nodeTick6);
                result.Add(nodeTick7);
                result.Add(nodeTick8);
                result.Add(nodeTick9);
            }
            else if(roadType == MapRoadType.CROSSROADS_THREE_RIGHT)
            {
                PathNode top = new PathNode(this, new Vector3(2, 4, 0), PathNodeType.TOP);
                PathNode right = new PathNode(this, new Vector3(4, 2, 0), PathNodeType.RIGHT);
                PathNode down = new PathNode(this, new Vector3(2, 0, 0), PathNodeType.DOWN);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);        

                top.AddTransitions(new List<PathNode> { center });
                right.AddTransitions(new List<PathNode> { center });
                down.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { top, right, down });

                result.Add(top);
                result.Add(right);
                result.Add(down);
                result.Add(center);
            }
            else if (roadType == MapRoadType.CROSSROADS_THREE_LEFT)
            {
                PathNode left = new PathNode(this, new Vector3(0, 2, 0), PathNodeType.LEFT);
                PathNode top = new PathNode(this, new Vector3(2, 4, 0), PathNodeType.TOP);                
                PathNode down = new PathNode(this, new Vector3(2, 0, 0), PathNodeType.DOWN);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);

                left.AddTransitions(new List<PathNode> { center });
                top.AddTransitions(new List<PathNode> { center});
                down.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { left, top, down});

                result.Add(left);
                result.Add(top);
                result.Add(down);
                result.Add(center);
            }
            else if (roadType == MapRoadType.CROSSROADS_THREE_TOP)
            {
                PathNode left = new PathNode(this, new Vector3(0, 2, 0), PathNodeType.LEFT);
                PathNode top = new PathNode(this, new Vector3(2, 4, 0), PathNodeType.TOP);
                PathNode right = new PathNode(this, new Vector3(4, 2, 0), PathNodeType.RIGHT);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);

                left.AddTransitions(new List<PathNode> { center });
                top.AddTransitions(new List<PathNode> { center });
                right.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { left, top, right });

                result.Add(left);
                result.Add(top);
                result.Add(right);
                result.Add(center);
            }
            else if (roadType == MapRoadType.CROSSROADS_THREE_DOWN)
            {
                PathNode left = new PathNode(this, new Vector3(0, 2, 0), PathNodeType.LEFT);
                PathNode right = new PathNode(this, new Vector3(4, 2, 0), PathNodeType.RIGHT);
                PathNode down = new PathNode(this, new Vector3(2, 0, 0), PathNodeType.DOWN);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);

                left.AddTransitions(new List<PathNode> { center });
                right.AddTransitions(new List<PathNode> { center });
                down.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { right, left, down });

                result.Add(left);
                result.Add(right);
                result.Add(down);
                result.Add(center);
            }
            else if (roadType == MapRoadType.CROSSROADS_FOUR)
            {
                PathNode left = new PathNode(this, new Vector3(0, 2, 0), PathNodeType.LEFT);
                PathNode right = new PathNode(this, new Vector3(4, 2, 0), PathNodeType.RIGHT);
                PathNode top = new PathNode(this, new Vector3(2, 4, 0), PathNodeType.TOP);
                PathNode down = new PathNode(this, new Vector3(2, 0, 0), PathNodeType.DOWN);
                PathNode center = new PathNode(this, new Vector3(2, 2, 0), PathNodeType.INTERNAL);

                left.AddTransitions(new List<PathNode> { center });
                right.AddTransitions(new List<PathNode> { center });
                top.AddTransitions(new List<PathNode> { center });
                down.AddTransitions(new List<PathNode> { center });
                center.AddTransitions(new List<PathNode> { left, right, top, down });

                result.Add(left);
                result.Add(right);
                result.Add(top);
                result.Add(down);
                result.Add(center);
            }

            // Reached with an empty list when roadType matches none of the branches.
            return result;
        }
    }
}
