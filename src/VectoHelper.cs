/*
 * Extension that turns a Vector3 into a Vector2 by dropping z.
 */
using UnityEngine;

public static class VectoHelper {

	public static Vector2 ToVector2(this Vector3 vector){
		return new Vector2 (vector.x, vector.y);
	}
}
