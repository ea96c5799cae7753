/*
 * Reads an enum's values by reflection and picks one of them at random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class EnumHelper
{
	/// <summary>
	/// The values in declaration order.
	/// </summary>
	public static IEnumerable<T> GetValues<T>()
	{
		return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static).Select(it => (T)it.GetValue(null));
	}

	public static T RandomEnumValue<T>()
	{
		T[] values = GetValues<T>().ToArray();
		// Int Range excludes its maximum, so each index is equally likely.
		return values[UnityEngine.Random.Range(0, values.Length)];
	}
}
