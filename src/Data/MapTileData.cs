/*
 * ScriptableObject that holds one tile's coordinates, size and tile type as serialized data.
 */
using UnityEngine;

namespace Data {
    [System.Serializable]
    public class MapTileData : ScriptableObject {
        public Vector3 coords;
        public Vector3 size;
        public MapTileType type;
    }
}
