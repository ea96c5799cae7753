// Stand-in for Unity's object model: Object with Unity's fake null, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and RectTransform, as a plain hierarchy in memory. The
// messages, the frame loop and coroutines are run by UnityEngine.StandIn.Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object obj)
		{
			Player.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Unlike Unity, which keeps only root objects through a load and warns about a child,
			// this stub sets the flag on any object, a child included.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Player.Live(type).FirstOrDefault();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Player.Live(typeof(T)).OfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Player.Live(typeof(T)).OfType<T>().ToArray();
		}

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Prefabs.Instantiate(original, parent, instantiateInWorldSpace);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Prefabs.Instantiate(original, parent, worldPositionStays);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Prefabs.Instantiate(original, null, true);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool inScene;
		internal bool kept;
		string _tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true, false)
		{
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		internal GameObject(string name, bool inScene, bool rect)
		{
			this.name = name;
			this.inScene = inScene;
			Attach(rect ? new RectTransform() : new Transform());
			if (inScene)
			{
				Player.objects.Add(this);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public string tag
		{
			get { return _tag; }
			// This stub accepts any string as a tag, unlike Unity, which throws a UnityException
			// when the tag is not defined.
			set { _tag = value; }
		}

		public int layer { get; set; }

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parentValue == null || transform.parentValue.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			activeSelfValue = value;
			Player.ActiveChanged(this, was);
		}

		internal void Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
		}

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				return ReplaceTransform(type);
			}
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (inScene && activeInHierarchy)
			{
				Player.Awaken(component);
			}
			return component;
		}

		/// <summary>As in Unity, a RectTransform added to an object takes its Transform's place.</summary>
		Transform ReplaceTransform(Type type)
		{
			Transform old = transform;
			if (type.IsInstanceOfType(old))
			{
				return old;
			}
			Transform rect = (Transform)Activator.CreateInstance(type, true);
			rect.owner = this;
			rect.localPosition = old.localPosition;
			rect.localScale = old.localScale;
			rect.localRotation = old.localRotation;
			rect.parentValue = old.parentValue;
			if (old.parentValue != null)
			{
				old.parentValue.children[old.parentValue.children.IndexOf(old)] = rect;
			}
			foreach (Transform child in old.children)
			{
				child.parentValue = rect;
			}
			rect.children.AddRange(old.children);
			components[0] = rect;
			return rect;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				Collect(this, found, includeInactive);
			}
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children)
			{
				if (includeInactive || child.gameObject.activeSelfValue)
				{
					Collect(child.gameObject, found, includeInactive);
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws a
			// UnityException.
			return Player.objects.FirstOrDefault(it => it.tag == tag && !it.destroyed && it.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					Player.EnabledChanged(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.done = true;
			}
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Player.StopCoroutines(it => it.owner == this && it.routine == routine);
		}

		public void StopAllCoroutines()
		{
			Player.StopCoroutines(it => it.owner == this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		[SerializeField]
		Vector3 m_LocalPosition;
		[SerializeField]
		Vector3 m_LocalScale = Vector3.one;
		[SerializeField]
		Quaternion m_LocalRotation;

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		/// <summary>Rotations keep their Euler angles; a child's add to its parent's.</summary>
		public Quaternion rotation
		{
			get { return parentValue == null ? m_LocalRotation : Quaternion.Euler(parentValue.rotation.eulerAngles + m_LocalRotation.eulerAngles); }
			set { m_LocalRotation = parentValue == null ? value : Quaternion.Euler(value.eulerAngles - parentValue.rotation.eulerAngles); }
		}

		public void Rotate(Vector3 eulers)
		{
			m_LocalRotation = Quaternion.Euler(m_LocalRotation.eulerAngles + eulers);
		}

		internal Vector3 lossyScale
		{
			get { return parentValue == null ? m_LocalScale : Vector3.Scale(parentValue.lossyScale, m_LocalScale); }
		}

		public Vector3 position
		{
			// This stub ignores the parents' rotations and applies only their positions and
			// scales, unlike Unity, where a parent's rotation also turns its child's offset.
			get { return parentValue == null ? m_LocalPosition : parentValue.position + Vector3.Scale(parentValue.lossyScale, m_LocalPosition); }
			set { m_LocalPosition = parentValue == null ? value : Vector3.Unscale(value - parentValue.position, parentValue.lossyScale); }
		}

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t == null ? null : t.children.FirstOrDefault(it => it.name == part);
			}
			return t;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool was = gameObject.activeInHierarchy;
			if (parentValue != null)
			{
				parentValue.children.Remove(this);
			}
			parentValue = parent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
			// This stub keeps only the world position when reparenting, unlike Unity, which also
			// keeps the world rotation and scale.
			if (worldPositionStays)
			{
				position = world;
			}
			Player.ActiveChanged(gameObject, was);
		}

		List<Transform> siblings
		{
			get { return parentValue != null ? parentValue.children : null; }
		}

		public void SetAsFirstSibling()
		{
			// A root object is left where it is in this stub, unlike Unity, which reorders roots
			// within the scene.
			if (siblings != null)
			{
				siblings.Remove(this);
				siblings.Insert(0, this);
			}
		}

		public void SetAsLastSibling()
		{
			if (siblings != null)
			{
				siblings.Remove(this);
				siblings.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Enumeration here walks a copy of the child list, so children added or removed during
			// a loop do not change it, unlike Unity, whose enumerator reads the live children by
			// index.
			return children.ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		[SerializeField]
		Vector2 m_AnchorMin;
		[SerializeField]
		Vector2 m_AnchorMax;
		[SerializeField]
		Vector2 m_SizeDelta;
		[SerializeField]
		Vector2 m_AnchoredPosition;

		public Vector2 anchoredPosition
		{
			get { return m_AnchoredPosition; }
			set { m_AnchoredPosition = value; }
		}

		/// <summary>Around the centre pivot, sized by sizeDelta as for anchors that meet at a point.</summary>
		public Rect rect
		{
			get { return new Rect(-m_SizeDelta.x / 2f, -m_SizeDelta.y / 2f, m_SizeDelta.x, m_SizeDelta.y); }
		}

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { m_AnchorMin = value; }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { m_AnchorMax = value; }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName)
		{
		}
	}

	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}
}
