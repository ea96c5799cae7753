/*
 * Path-following input source that is initialised only when the car, iso world and road controller
 * are all set. As shown, it reports a zero delta whether initialised or not.
 */
using System.Collections.Generic;
using Engine.Map;
using UnityEngine;

namespace Engine.Car
{
	class CarPathInput : CarInputControllerBase
	{
	    private const int UPDATE_RATE = 2;
	    private int _updateCount;
        private CarController _car;
		private IsoTools.IsoWorld _isoWorld;
        private List<PathNode> _path;
	    private PathNode _toNode;
	    private PathNode _fromNode;

        private RoadController _roadController;

        public override bool Inited()
		{
			return _car != null && _isoWorld != null && _roadController != null;
		}

		void Update()
		{
		}

        public override Vector2 GetInputDelta()
        {
            // When not initialised, the base class default of a zero vector is used.
            if (!Inited())
            {
                return base.GetInputDelta();
            }

            var res = new Vector2(0, 0);

            return res;
        }

        /// <summary>
        /// Reduces the offset between two path nodes to per-axis signs. For example, an offset of
        /// (3, -0.5) becomes (1, -1), and an axis with no change stays 0.
        /// </summary>
        private Vector2 GetDirection(PathNode fromNode, PathNode nextNode)
        {
            var path = (nextNode.globalPosition - fromNode.globalPosition);

            if (path.x > 0)
                path.x = 1;
                
            if (path.y > 0)
                path.y = 1;
                
            if (path.x < 0)
                path.x = -1;
                
            if (path.y < 0)
                path.y = -1;

            return path;
        }
	}
}
