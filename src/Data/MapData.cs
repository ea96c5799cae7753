/*
 * Serializable ScriptableObject asset that pairs a map name with its list of layers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Data {
    [System.Serializable]
    public class MapData : ScriptableObject {
        public string mapName;
        public List<MapLayer> layers;
    }
}
