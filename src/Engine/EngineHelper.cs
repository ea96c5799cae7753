/*
 * Extension helpers for converting degrees to radians and for treating tiny magnitudes as zero.
 * The float and vector overloads of RoundByEpsilon all route through the double version, which
 * applies it per component.
 */
using System;
using UnityEngine;

namespace Engine
{
    public static class EngineHelper
    {
        public const float EPSILON = 0.001f;
        
        public static double ToRadians (this double val)
        {
            // Multiplying by pi/180 maps 180 degrees to pi and 90 degrees to pi/2.
            return (Math.PI / 180) * val;          
        }
 
        public static double ToRadians (this int val)
        {
            return (Math.PI / 180) * val;          
        }

        public static double ToRadians (this float val)
        {
            return (Math.PI / 180) * val;          
        }

        public static double RoundByEpsilon(this double value)
        {
            // Only magnitudes strictly between 0 and EPSILON become 0. For example, 0.0005 becomes
            // 0, while 0.001 and -0.002 are returned unchanged.
            if (Math.Abs(value) < Math.Abs(EPSILON) && Math.Abs(value) > 0)
            {
                return 0;
            }

            return value;
        }

        public static float RoundByEpsilon(this float value)
        {
            return (float) (RoundByEpsilon((double) value));
        }

        public static Vector3 RoundByEpsilon(this Vector3 value)
        {
            return new Vector3(RoundByEpsilon(value.x), RoundByEpsilon(value.y), RoundByEpsilon(value.z));
        }

        public static Vector2 RoundByEpsilon(this Vector2 value)
        {
            return new Vector2(RoundByEpsilon(value.x), RoundByEpsilon(value.y));
        }

        public static float ClampByEpsilon(this float value)
        {
            // This applies the same strict test as RoundByEpsilon, but directly on the float:
            // -0.0004 becomes 0, and -0.001 stays.
            if ((value < EPSILON && value > 0) || (value > -EPSILON && value < 0))
            {
                value = 0;
            }

            return value;
        }
    }
}
