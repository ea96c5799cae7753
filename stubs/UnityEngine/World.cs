// Stand-in for Unity's 2D/3D world helpers: Screen (a fixed 1024x768), an orthographic Camera,
// Bounds, Rect, Quaternion (kept as Euler angles), Mathf, colliders and Physics.Raycast against
// BoxColliders as boxes in world space. No physics engine.
using System;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1024; }
		}

		public static int height
		{
			get { return 768; }
		}
	}

	/// <summary>Orthographic: the view is 2 * orthographicSize high around the camera's position.</summary>
	public class Camera : Behaviour
	{
		[SerializeField]
		float m_OrthographicSize = 5f;

		public static Camera main
		{
			get { return Player.Live(typeof(Camera)).Cast<Camera>().FirstOrDefault(it => it.enabled && it.tag == "MainCamera"); }
		}

		public float orthographicSize
		{
			get { return m_OrthographicSize; }
			set { m_OrthographicSize = value; }
		}

		public float aspect
		{
			get { return (float)pixelWidth / pixelHeight; }
			// The value is ignored, so aspect always follows the fixed screen, while setting it in
			// Unity overrides the camera's aspect ratio.
			set { }
		}

		public int pixelWidth
		{
			get { return Screen.width; }
		}

		public int pixelHeight
		{
			get { return Screen.height; }
		}

		float unitsPerPixel
		{
			get { return 2f * orthographicSize / pixelHeight; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 center = transform.position;
			// Rotation is ignored and the camera is always orthographic, so this is a plain pan
			// and scale, while Unity applies the camera's rotation and projection.
			return new Vector3(center.x + (position.x - 0.5f * pixelWidth) * unitsPerPixel, center.y + (position.y - 0.5f * pixelHeight) * unitsPerPixel, center.z + position.z);
		}

		/// <summary>Looks along +z.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f)), new Vector3(0f, 0f, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 center = transform.position;
			return new Vector3((position.x - center.x) / unitsPerPixel + 0.5f * pixelWidth, (position.y - center.y) / unitsPerPixel + 0.5f * pixelHeight, position.z - center.z);
		}
	}

	[Serializable]
	public struct Bounds
	{
		Vector3 _center;
		Vector3 _size;

		public Bounds(Vector3 center, Vector3 size)
		{
			_center = center;
			_size = size;
		}

		public Vector3 center
		{
			get { return _center; }
			set { _center = value; }
		}

		public Vector3 size
		{
			get { return _size; }
			set { _size = value; }
		}

		public Vector3 min
		{
			get { return _center - 0.5f * _size; }
			// This moves the box and keeps its size, while Unity's setter keeps max fixed and
			// changes the size.
			set { _center = value + 0.5f * _size; }
		}

		public Vector3 max
		{
			get { return _center + 0.5f * _size; }
		}

		public bool Contains(Vector3 point)
		{
			return ClosestPoint(point) == point;
		}

		public Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 a = min, b = max;
			return new Vector3(Math.Clamp(point.x, a.x, Math.Max(a.x, b.x)), Math.Clamp(point.y, a.y, Math.Max(a.y, b.y)), Math.Clamp(point.z, a.z, Math.Max(a.z, b.z)));
		}

		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
	}

	[Serializable]
	public partial struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y)
		{
		}

		public Vector2 position
		{
			get { return new Vector2(x, y); }
			set { x = value.x; y = value.y; }
		}

		public Vector2 size
		{
			get { return new Vector2(width, height); }
			set { width = value.x; height = value.y; }
		}

		public Vector2 center
		{
			get { return new Vector2(x + 0.5f * width, y + 0.5f * height); }
			set { x = value.x - 0.5f * width; y = value.y - 0.5f * height; }
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public float xMin
		{
			get { return x; }
		}

		public float xMax
		{
			get { return x + width; }
		}

		public float yMin
		{
			get { return y; }
		}

		public float yMax
		{
			get { return y + height; }
		}
	}

	/// <summary>Kept as its Euler angles, which is all the game reads and writes.</summary>
	[Serializable]
	public struct Quaternion
	{
		[SerializeField]
		Vector3 m_Euler;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return Euler(new Vector3(x, y, z));
		}

		internal static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { m_Euler = new Vector3(Mathf.Repeat(euler.x, 360f), Mathf.Repeat(euler.y, 360f), Mathf.Repeat(euler.z, 360f)) };
		}

		public Vector3 eulerAngles
		{
			// This returns exactly the stored angles wrapped into 0 to 360, while Unity reads the
			// angles back from the rotation and may return another equivalent triple.
			get { return m_Euler; }
			set { this = Euler(value); }
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static readonly float Epsilon = float.Epsilon;

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Ceil(float f)
		{
			return (float)Math.Ceiling(f);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Sign(float f)
		{
			return f >= 0f ? 1f : -1f;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
		}

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp(t, 0f, 1f);
			return Lerp(from, to, t * t * (3f - 2f * t));
		}

		internal static float Repeat(float t, float length)
		{
			return t - (float)Math.Floor(t / length) * length;
		}
	}

	public class Collider : Component
	{
		internal virtual Bounds worldBounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		public Bounds bounds
		{
			get { return worldBounds; }
		}
	}

	/// <summary>A box in world space around its transform; IsoTools' colliders set where it stands instead.</summary>
	public class BoxCollider : Collider
	{
		internal Func<Bounds> source;
		[SerializeField]
		Vector3 m_Center;
		[SerializeField]
		Vector3 m_Size = Vector3.one;

		public Vector3 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		public Vector3 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		internal override Bounds worldBounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				// Rotation is ignored here, while Unity's bounds enclose the rotated box.
				return source != null ? source() : new Bounds(transform.position + Vector3.Scale(scale, m_Center), Vector3.Scale(scale, m_Size));
			}
		}
	}

	public class Collider2D : Behaviour
	{
		[SerializeField]
		internal Vector2 m_Offset;
		[SerializeField]
		internal Vector2 m_Size = new Vector2(1f, 1f);

		public Bounds bounds
		{
			// This uses neither the transform's scale nor its rotation, while Unity's 2D bounds
			// follow both.
			get { return new Bounds(transform.position + (Vector3)m_Offset, m_Size); }
		}
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		public float distance { get; internal set; }

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest box the ray enters, with its distance along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (BoxCollider box in Player.Live(typeof(BoxCollider)))
			{
				Bounds b = box.bounds;
				float near = 0f, far = best;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
					float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
					float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
					float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
					if (Math.Abs(d) < 1e-9f)
					{
						if (o < lo || o > hi)
						{
							far = -1f;
						}
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				// A ray that starts inside a box hits it at distance 0, while Unity's Raycast
				// skips colliders that contain the ray's origin.
				if (near <= far && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = box, distance = near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
