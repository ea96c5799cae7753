/*
 * Segment is a value type holding two endpoints, A and B, plus helpers for direction, angles and
 * translation. Direction and Delta both give B minus A. The angle helpers compare two segments by
 * their directions only, so position plays no part. Adding or subtracting a vector moves both
 * endpoints by the same amount.
 */
using UnityEngine;
using System;

namespace Engine.Helpers
{
	public struct Segment{
		
		public static Segment zero{
			get{
				return _zero;
			}
		}

		/// <summary>
		/// Returns whichever endpoint is closer to the given point, not a point inside the segment;
		/// on a tie it returns A.
		/// </summary>
		public Vector3 NearestPoint(Vector3 vector){
			var distA = (vector - A).magnitude;
			var distB = (vector - B).magnitude;

			if (distA <= distB) {
				return A;
			} else {
				return B;
			}
		}
		

		public Vector3 Orto{
			get{
				// Only x and y are made non-negative here; z keeps the sign it gets from A minus
				// B.
				var orto = A - B;
				orto.x = Mathf.Abs (orto.x);
				orto.y = Mathf.Abs (orto.y);
				return orto;
			}
		}

		public Vector3 Delta(){
			return B - A;
		}

		public static float Angle(Segment seg1, Segment seg2){
			return Vector3.Angle (seg1.Dirrection, seg2.Dirrection);
		}

		/// <summary>
		/// Signed angle from "segFrom" to "segTo"
		/// </summary>
		public static float AngleClockwise(Segment segFrom, Segment segTo){
			// The sign comes from the z of the cross product, so only the XY plane counts;
			// parallel or opposite directions give sign 0 and a result of 0.
			var sign = (int)Math.Sign (Vector3.Cross (segFrom.Dirrection, segTo.Dirrection).z);
			return Segment.Angle (segFrom, segTo) * sign;
		}

		public Vector3 Dirrection{
			get{
				return B - A;
			}
		}

		public Segment(Vector3 A, Vector3 B){
			this.A = A;
			this.B = B;
		}

		public static Segment operator +(Segment seg, Vector3 vector){
			return new Segment(seg.A + vector, seg.B + vector);
		}

		public static Segment operator -(Segment seg, Vector3 vector){
			return new Segment(seg.A - vector, seg.B - vector);
		}

		public Vector3 A;
		public Vector3 B;


		/// <summary>
		/// Shared by value: a copy is returned to each caller, so changing one copy never changes
		/// zero.
		/// </summary>
		private static Segment _zero = new Segment(Vector3.zero, Vector3.zero);
	}
}
