/*
 * Tests whether two segments cross in the XY plane, and if they do, finds the crossing point. It
 * first runs an orientation test, then builds the line equation of each segment and solves the
 * pair of equations.
 */
using UnityEngine;

namespace Engine.Helpers
{
public class SegmentHelper
	{
		public static bool AreCrossing(Segment s1, Segment s2){
			// Each value says which side of the other segment's line an endpoint lies on; a
			// product below zero means the two endpoints lie on opposite sides.
			var v11 = Vector3.Cross(s2.B - s2.A, s1.A - s2.B).z;
			var v12 = Vector3.Cross (s2.B - s2.A, s1.B - s2.B).z;
			var v21 = Vector3.Cross (s1.B - s1.A, s2.A - s1.A).z;
			var v22 = Vector3.Cross (s1.B - s1.A, s2.B - s1.A).z;
			// The comparisons are strict, so segments that only touch, or that lie on one line,
			// give false.
			return (v11 * v12 < 0 && v21 * v22 < 0);
		}

		public static Vector2? GetCrossingPoint(Segment s1, Segment s2){
			Vector2? result = null;
			if (AreCrossing (s1, s2)) {
				var coefsA = GetLineEquationCoefs (s1);
				var coefsB = GetLineEquationCoefs (s2);
				// AreCrossing has already ruled out parallel lines, so the divisor in
				// CrossingPoint is not zero here.
				result = CrossingPoint (coefsA, coefsB);
			}
			return result;
		}

		private static Vector3 GetLineEquationCoefs(Segment s){
			// Coefficients of a x + b y + c = 0; putting A into it gives zero, so the line passes
			// through A.
			return new Vector3 (){
				x = s.B.y - s.A.y, // A
				y = s.A.x - s.B.x, // B
				z = (-s.A.x) * (s.B.y - s.A.y) + (s.A.y) * (s.B.x - s.A.x) // C
			};
		}

		private static Vector2 CrossingPoint(Vector3 coefsA, Vector3 coefsB){
			Vector2 point = new Vector2 ();
			// Cramer's rule: for (0,0)-(2,2) and (0,2)-(2,0) the coefficients are (2,-2,0) and
			// (-2,-2,4), zn is -8, and the point is (1,1).
			float zn = (coefsA.x * coefsB.y - coefsA.y * coefsB.x);
			float xt = (-coefsA.z * coefsB.y + coefsA.y * coefsB.z);
			float yt = (-coefsA.x * coefsB.z + coefsA.z * coefsB.x);
			point.x = xt / zn;
			point.y = yt / zn;
			return point;
		}
	}
}
