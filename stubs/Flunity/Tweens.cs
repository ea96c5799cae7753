// Stand-in for Flunity's tweens: a tweener moves properties of a display object to their end
// values over milliseconds of game time, step after chained step, stepped by the frames of the
// stage the object is on; then it calls its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Flunity
{
	public delegate float EasyFunction(float t);

	public interface ITweenProperty<TValue>
	{
		TValue GetValue(object target);

		void SetValue(object target, TValue value);

		TValue Interpolate(TValue from, TValue to, float t);
	}

	public class VectorProperty<T> : ITweenProperty<Vector2>
	{
		readonly Func<T, Vector2> _get;
		readonly Action<T, Vector2> _set;

		public VectorProperty(Func<T, Vector2> get, Action<T, Vector2> set)
		{
			_get = get;
			_set = set;
		}

		public Vector2 GetValue(object target)
		{
			return _get((T)target);
		}

		public void SetValue(object target, Vector2 value)
		{
			_set((T)target, value);
		}

		public Vector2 Interpolate(Vector2 from, Vector2 to, float t)
		{
			return from + (to - from) * t;
		}
	}

	public class FloatProperty<T> : ITweenProperty<float>
	{
		readonly Func<T, float> _get;
		readonly Action<T, float> _set;

		public FloatProperty(Func<T, float> get, Action<T, float> set)
		{
			_get = get;
			_set = set;
		}

		public float GetValue(object target)
		{
			return _get((T)target);
		}

		public void SetValue(object target, float value)
		{
			_set((T)target, value);
		}

		public float Interpolate(float from, float to, float t)
		{
			return from + (to - from) * t;
		}
	}

	public class Tweener
	{
		/// <summary>One step: its length, and for each property a setter from the progress (taken at the step's start).</summary>
		class Part
		{
			public int duration;
			public EasyFunction easing;
			public readonly List<Func<Action<float>>> properties = new List<Func<Action<float>>>();
			public List<Action<float>> setters;
		}

		readonly DisplayObject _target;
		readonly Queue<Part> _steps = new Queue<Part>();
		Part _last;
		float _stepStart;
		Action _complete;

		internal Tweener(DisplayObject target)
		{
			_target = target;
			_stepStart = Time.time * 1000f;
			target.tweeners.Add(this);
		}

		public Tweener Add<T>(ITweenProperty<T> property, T endValue)
		{
			_last.properties.Add(() =>
			{
				T from = property.GetValue(_target);
				return t => property.SetValue(_target, property.Interpolate(from, endValue, t));
			});
			return this;
		}

		public Tweener Chain(int duration)
		{
			_last = new Part { duration = duration };
			_steps.Enqueue(_last);
			return this;
		}

		public Tweener Chain<TValue>(int duration, ITweenProperty<TValue> property, TValue endValue, EasyFunction easing = null)
		{
			Chain(duration).Add(property, endValue);
			_last.easing = easing;
			return this;
		}

		public Tweener OnComplete(Action func)
		{
			_complete = func;
			return this;
		}

		internal void Step()
		{
			float now = Time.time * 1000f;
			while (_steps.Count > 0 && _target.tweeners.Contains(this))
			{
				Part step = _steps.Peek();
				if (step.setters == null)
				{
					step.setters = step.properties.ConvertAll(it => it());
				}
				float t = step.duration > 0 ? Math.Min(1f, (now - _stepStart) / step.duration) : 1f;
				foreach (Action<float> setter in step.setters)
				{
					setter(step.easing != null ? step.easing(t) : t);
				}
				if (t < 1f)
				{
					return;
				}
				_steps.Dequeue();
				_stepStart += step.duration;
			}
			if (_target.tweeners.Remove(this) && _complete != null)
			{
				_complete();
			}
		}

		internal void Kill()
		{
			_target.tweeners.Remove(this);
		}
	}

	public static class TweenExt
	{
		public static Tweener Tween(this object target, int duration)
		{
			return new Tweener((DisplayObject)target).Chain(duration);
		}

		public static Tweener Tween<TTarget, TValue>(this TTarget target, int duration, ITweenProperty<TValue> property, TValue to, EasyFunction easing = null)
		{
			return new Tweener((DisplayObject)(object)target).Chain(duration, property, to, easing);
		}

		public static object RemoveAllTweens(this object target)
		{
			foreach (Tweener tweener in ((DisplayObject)target).tweeners.ToArray())
			{
				tweener.Kill();
			}
			return target;
		}
	}
}

namespace Flunity.Easing
{
	public static class Quad
	{
		public static readonly EasyFunction easeInOut = t => t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
	}
}
