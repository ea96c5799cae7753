// Stand-in for Flunity's helpers: EventUtil, ArrayUtil and the object pool.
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

	public static class ArrayUtil
	{
		public static int IndexOf<T>(this T[] array, T item)
		{
			return Array.IndexOf(array, item);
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
