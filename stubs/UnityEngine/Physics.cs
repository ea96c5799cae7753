// Stand-in for Unity's cameras and physics queries: a Camera is orthographic and looks along +z
// from its position, so a screen point gives a straight ray; Physics.Raycast hits BoxColliders as
// boxes in world space.
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		[SerializeField]
		float m_OrthographicSize = 5f;

		/// <summary>Half the height of the view in world units.</summary>
		public float orthographicSize
		{
			get { return m_OrthographicSize; }
			set { m_OrthographicSize = value; }
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float unit = 2f * m_OrthographicSize / Screen.pixelHeight;
			Vector3 offset = new Vector3((pos.x - Screen.width / 2f) * unit, (pos.y - Screen.pixelHeight / 2f) * unit, 0f);
			return new Ray(transform.position + offset, new Vector3(0f, 0f, 1f));
		}
	}

	public struct Ray
	{
		internal Vector3 origin;
		internal Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public class BoxCollider : Component
	{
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
	}

	public static class Physics
	{
		/// <summary>The nearest active BoxCollider the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (BoxCollider box in Player.Live(typeof(BoxCollider)))
			{
				Vector3 scale = box.transform.lossyScale;
				Vector3 centre = box.transform.position + Vector3.Scale(scale, box.center);
				Vector3 half = Vector3.Scale(scale, box.size) * 0.5f;
				float[] o = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
				float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
				float near = 0f, far = best;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						far = Math.Abs(o[i]) <= h[i] ? far : -1f;
						continue;
					}
					float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					best = near;
					found = true;
					hitInfo.transform = box.transform;
				}
			}
			return found;
		}
	}
}
