// Stand-in for Flunity's helpers: EventUtil, RandomUtil, ArrayUtil and the object pool.
using System;
using System.Collections.Generic;

namespace Flunity.Utils
{
	public static class EventUtil
	{
		public static void Dispatch(this Action target)
		{
			if (target != null)
			{
				target();
			}
		}

		public static void Dispatch<T>(this Action<T> target, T param)
		{
			if (target != null)
			{
				target(param);
			}
		}
	}

	/// <summary>Draws from the engine's seeded random numbers, so runs repeat.</summary>
	public static class RandomUtil
	{
		/// <summary>From min to max, both included.</summary>
		public static int RandomInt(int min, int max)
		{
			return min + (int)Math.Floor(UnityEngine.Random.Next() * (max - min + 1));
		}

		public static float RandomFloat(float min, float max)
		{
			return min + (float)UnityEngine.Random.Next() * (max - min);
		}

		public static bool RandomBool()
		{
			return UnityEngine.Random.Next() < 0.5;
		}
	}

	public static class ArrayUtil
	{
		public static int IndexOf<T>(this T[] array, T item)
		{
			return Array.IndexOf(array, item);
		}

		public static T PickRandom<T>(this IList<T> list)
		{
			return list[RandomUtil.RandomInt(0, list.Count - 1)];
		}

		public static void Shuffle<T>(this T[] array)
		{
			for (int i = array.Length - 1; i > 0; i--)
			{
				int j = RandomUtil.RandomInt(0, i);
				T item = array[i];
				array[i] = array[j];
				array[j] = item;
			}
		}

		public static bool Contains<T>(this T[] array, T item)
		{
			return Array.IndexOf(array, item) >= 0;
		}
	}
}

namespace Flunity.Common
{
	public class ObjectPool<T>
	{
		readonly Func<T> _constructor;
		readonly Stack<T> _objects = new Stack<T>();

		public ObjectPool(Func<T> constructor)
		{
			_constructor = constructor;
		}

		/// <summary>How many objects wait in the pool.</summary>
		public int objectsCount
		{
			get { return _objects.Count; }
		}

		public T GetObject()
		{
			return _objects.Count > 0 ? _objects.Pop() : _constructor();
		}

		public void PutObject(T obj)
		{
			_objects.Push(obj);
		}

		public void PrecacheObjects(int countToPut)
		{
			for (int i = 0; i < countToPut; i++)
			{
				PutObject(_constructor());
			}
		}
	}
}
