/*
 * Base passenger record with a type and a goal station that starts empty, plus one shared colour
 * per passenger type; EMPTY is given an alpha argument of 0.
 */
using Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Data.Passangers {
    public class PassangerData {
        public PassangerType type;
        public string goalStation = string.Empty;

        public static readonly Dictionary<PassangerType, Color> passangerColors = new Dictionary<PassangerType, Color> {
            { PassangerType.PUPIL, ColorUtil.FromRGB(113, 97, 72, 255) },
            { PassangerType.WORKER, ColorUtil.FromRGB(163, 71, 120, 255) },
            { PassangerType.LUMBERJACK, ColorUtil.FromRGB(0, 102, 154, 255) },
            { PassangerType.EMPTY, ColorUtil.FromRGB(255, 255, 255, 0) }
        };
    }
}
