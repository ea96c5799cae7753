/*
 * Packs the iso object's current position and size into a new MapTileData on each call.
 */
using UnityEngine;
using Data;
using Engine.Abstract;

namespace Engine
{
    public class MapElement : MapIsoObject
    {
        public virtual MapTileData GetData()
        {
            return new MapTileData
            {
                coords = isoObject.position,
                size = isoObject.size
            };
        }
    }
}
