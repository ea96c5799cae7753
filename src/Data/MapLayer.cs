/*
 * ScriptableObject for one map layer, holding its number and its tiles; Name is built from the
 * number, for example Layer_2.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Data {
    [System.Serializable]
    public class MapLayer : ScriptableObject {
        public int layerNum;
        public List<MapTileData> tiles;

        public string Name {
            get {
                return "Layer_" + layerNum;
            }
        }
    }
}
