// Stand-in for IsoTools, the isometric layer of the game's levels: an IsoWorld maps iso
// coordinates to the 2D world and back; IsoObjects keep their iso position and size and stand
// where the world maps them; IsoBoxColliders are iso boxes with a real BoxCollider in iso space
// for Physics.Raycast; an IsoRigidbody sends OnIsoTriggerEnter/OnIsoTriggerExit(IsoCollider) when
// its colliders start and stop overlapping others; an IsoAudioSource plays through a real
// AudioSource. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace IsoTools
{
	/// <summary>x goes right-up and y left-up on the screen, each tileSize wide and half as high; z goes up.</summary>
	public class IsoWorld : MonoBehaviour
	{
		public float tileSize = 1f;
		public float tileHeight = 1f;

		public Vector2 IsoToScreen(Vector3 iso_pnt)
		{
			return new Vector2((iso_pnt.x - iso_pnt.y) * tileSize, (iso_pnt.x + iso_pnt.y) * tileSize * 0.5f + iso_pnt.z * tileHeight);
		}

		/// <summary>The iso point on the ground (z 0) that stands at that world position.</summary>
		public Vector3 ScreenToIso(Vector2 pos)
		{
			float a = pos.x / tileSize, b = pos.y / (tileSize * 0.5f);
			return new Vector3((a + b) * 0.5f, (b - a) * 0.5f, 0f);
		}

		public Vector3 MouseIsoPosition()
		{
			return ScreenToIso(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
	}

	public class IsoObject : MonoBehaviour
	{
		[SerializeField]
		Vector3 _position;
		[SerializeField]
		Vector3 _size = Vector3.one;
		bool _visible = true;

		public event Action<IsoObject> OnVisibleChanged;

		public IsoWorld isoWorld
		{
			get { return FindObjectOfType<IsoWorld>(); }
		}

		public Vector3 position
		{
			get { return _position; }
			set
			{
				_position = value;
				if (isoWorld != null)
				{
					Vector2 screen = isoWorld.IsoToScreen(value);
					transform.position = new Vector3(screen.x, screen.y, transform.position.z);
				}
			}
		}

		public Vector3 size
		{
			get { return _size; }
			set { _size = value; }
		}

		public float sizeX
		{
			get { return _size.x; }
			set { _size.x = value; }
		}

		public float sizeY
		{
			get { return _size.y; }
			set { _size.y = value; }
		}

		public float constDepth { get; set; }

		/// <summary>Whether the object stands inside the main camera's view.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					if (OnVisibleChanged != null)
					{
						OnVisibleChanged(this);
					}
				}
			}
		}

		void Awake()
		{
			position = _position;
		}

		void LateUpdate()
		{
			Camera camera = Camera.main;
			if (camera != null && isoWorld != null)
			{
				Vector3 screen = camera.WorldToScreenPoint(isoWorld.IsoToScreen(_position + 0.5f * _size));
				Visible = screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height;
			}
		}
	}

	/// <summary>Plays through a real AudioSource; its fake screen object's offset from the iso object is kept as state.</summary>
	[RequireComponent(typeof(IsoObject))]
	public class IsoAudioSource : MonoBehaviour
	{
		public AudioSource realAudiosource
		{
			get { return GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>(); }
		}

		public IsoFakeScreenObject isoFakeScreenObject
		{
			get { return GetComponent<IsoFakeScreenObject>() ?? gameObject.AddComponent<IsoFakeScreenObject>(); }
		}
	}

	public class IsoFakeScreenObject : MonoBehaviour
	{
		public Vector3 positionOffset { get; set; }
	}

	[RequireComponent(typeof(IsoObject))]
	public class IsoCollider : MonoBehaviour
	{
		public bool isTrigger;

		internal virtual Bounds isoBounds
		{
			get { return new Bounds(GetComponent<IsoObject>().position, Vector3.zero); }
		}

		/// <summary>The collider's box in iso space.</summary>
		public Bounds bounds
		{
			get { return isoBounds; }
		}
	}

	public class IsoBoxCollider : IsoCollider
	{
		[SerializeField]
		Vector3 _size = Vector3.zero;
		[SerializeField]
		Vector3 _offset = Vector3.zero;
		BoxCollider _realBoxCollider;

		/// <summary>Zero size takes the IsoObject's size.</summary>
		public Vector3 size
		{
			get { return _size; }
			set { _size = value; }
		}

		public Vector3 offset
		{
			get { return _offset; }
			set { _offset = value; }
		}

		public BoxCollider realBoxCollider
		{
			get
			{
				if (_realBoxCollider == null)
				{
					_realBoxCollider = gameObject.AddComponent<BoxCollider>();
					_realBoxCollider.source = () => isoBounds;
				}
				return _realBoxCollider;
			}
		}

		internal override Bounds isoBounds
		{
			get
			{
				IsoObject iso = GetComponent<IsoObject>();
				Vector3 size = _size == Vector3.zero ? iso.size : _size;
				return new Bounds(iso.position + _offset + 0.5f * size, size);
			}
		}

		void Awake()
		{
			_realBoxCollider = realBoxCollider;
		}
	}

	[RequireComponent(typeof(IsoObject))]
	public class IsoRigidbody : MonoBehaviour
	{
		readonly HashSet<IsoCollider> _touching = new HashSet<IsoCollider>();

		void FixedUpdate()
		{
			IsoCollider[] own = GetComponents();
			var now = new HashSet<IsoCollider>(Player.Live(typeof(IsoCollider)).Cast<IsoCollider>()
				.Where(other => other.gameObject != gameObject && own.Any(it => Overlap(it.bounds, other.bounds))));
			foreach (IsoCollider other in _touching.Where(it => it == null).ToList())
			{
				_touching.Remove(other);
			}
			foreach (IsoCollider other in _touching.Where(it => !now.Contains(it)).ToList())
			{
				_touching.Remove(other);
				Player.SendToObject(gameObject, "OnIsoTriggerExit", other);
			}
			foreach (IsoCollider other in now.Where(it => !_touching.Contains(it)).ToList())
			{
				_touching.Add(other);
				Player.SendToObject(gameObject, "OnIsoTriggerEnter", other);
			}
		}

		IsoCollider[] GetComponents()
		{
			return GetComponentsInChildren<IsoCollider>().Where(it => it.gameObject == gameObject).ToArray();
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
		}
	}
}
