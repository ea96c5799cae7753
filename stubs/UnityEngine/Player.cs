// Stand-in for Unity's player loop: UnityEngine.StandIn.Player runs frames of a fixed 1/60 s and
// sends the scripts' messages (found by reflection), runs coroutines, ends destroyed objects at
// the end of the frame, and feeds Input from what the host or a test does. Time, Input, KeyCode,
// Coroutine and the yield instructions live here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int frameCount;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> _pendingKeys = new HashSet<KeyCode>();
		internal static Vector3 pointer;
		internal static bool pointerDown;
		internal static bool pointerWasDown;
		static Vector3 _pendingPointer;
		static bool _pendingDown;
		static Vector3 _lastPointer;
		static GameObject _dragged;
		static bool _dragging;
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<Object> _toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Set by Application.Quit: the host ends on it.</summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame, destroys.</summary>
		public static void Frame()
		{
			frameCount++;
			keysDown = _pendingKeys;
			_pendingKeys = new HashSet<KeyCode>();
			_lastPointer = pointer;
			pointerWasDown = pointerDown;
			pointer = _pendingPointer;
			pointerDown = _pendingDown;
			foreach (AsyncOperation load in loads.Where(it => it.frame < frameCount).ToList())
			{
				loads.Remove(load);
				foreach (GameObject root in objects.Where(it => it.transform.parentValue == null && !it.kept).ToList())
				{
					DestroyNow(root);
				}
				load.done = true;
			}
			Drag();
			List<MonoBehaviour> behaviours = Live(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(it => Runs(it) && !it.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			// FixedUpdate is sent exactly once per frame here, unlike Unity, where fixed steps,
			// 0.02 s each by default, run zero or more times per frame as time builds up.
			SendAll(behaviours, "FixedUpdate");
			SendAll(behaviours, "Update");
			Resume(false);
			SendAll(behaviours, "LateUpdate");
			Resume(true);
			foreach (Object obj in _toDestroy.ToList())
			{
				DestroyNow(obj);
			}
			_toDestroy.Clear();
		}

		/// <summary>Runs frames for that much game time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 0; i < frames && !quitRequested; i++)
			{
				Frame();
			}
		}

		/// <summary>Makes Input.GetKeyDown true for the next frame.</summary>
		public static void Key(KeyCode key)
		{
			_pendingKeys.Add(key);
		}

		/// <summary>Sets the pointer (mouse button 0 and touch 0) for the next frame: its screen position and whether it is down.</summary>
		public static void Pointer(Vector3 position, bool down)
		{
			_pendingPointer = position;
			_pendingDown = down;
		}

		internal static Touch[] touches
		{
			get
			{
				if (!pointerDown && !pointerWasDown)
				{
					return new Touch[0];
				}
				TouchPhase phase = !pointerDown ? TouchPhase.Ended : !pointerWasDown ? TouchPhase.Began : pointer != _lastPointer ? TouchPhase.Moved : TouchPhase.Stationary;
				return new[] { new Touch { fingerId = 0, position = pointer, phase = phase } };
			}
		}

		/// <summary>Taps an active object: pointer down, up and click to its handlers, then an interactable Button's onClick or Toggle's flip.</summary>
		public static void Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy)
			{
				return;
			}
			EventSystems.PointerEventData data = new EventSystems.PointerEventData();
			Handle<EventSystems.IPointerDownHandler>(go, it => it.OnPointerDown(data));
			Handle<EventSystems.IPointerUpHandler>(go, it => it.OnPointerUp(data));
			Handle<EventSystems.IPointerClickHandler>(go, it => it.OnPointerClick(data));
			UI.Button button = go.GetComponent<UI.Button>();
			if (button != null && button.enabled && button.interactable && go.activeInHierarchy)
			{
				Call(() => button.onClick.Invoke());
			}
			UI.Toggle toggle = go.GetComponent<UI.Toggle>();
			if (toggle != null && toggle.enabled && toggle.interactable && go.activeInHierarchy)
			{
				Call(() => toggle.isOn = !toggle.isOn);
			}
		}

		/// <summary>
		/// As the EventSystem does, a press picks the object under the pointer; moving while down
		/// sends it begin drag once, then drag; letting go sends it end drag. Nothing is laid out, so
		/// UI positions are taken as screen pixels (an overlay canvas): the object under the pointer is
		/// the last active one with a drag handler whose RectTransform's rect, around its position,
		/// holds the pointer.
		/// </summary>
		static void Drag()
		{
			EventSystems.PointerEventData data = new EventSystems.PointerEventData { position = pointer };
			if (pointerDown && !pointerWasDown)
			{
				_dragged = Live(typeof(EventSystems.IDragHandler)).Select(it => it.transform as RectTransform).LastOrDefault(it => it != null && it.rect.Contains(pointer - it.position))?.gameObject;
				_dragging = false;
			}
			else if (pointerDown && _dragged != null && pointer != _lastPointer)
			{
				if (!_dragging)
				{
					_dragging = true;
					Handle<EventSystems.IBeginDragHandler>(_dragged, it => it.OnBeginDrag(data));
				}
				Handle<EventSystems.IDragHandler>(_dragged, it => it.OnDrag(data));
			}
			else if (!pointerDown && pointerWasDown && _dragging && _dragged != null)
			{
				_dragging = false;
				Handle<EventSystems.IEndDragHandler>(_dragged, it => it.OnEndDrag(data));
			}
		}

		/// <summary>As the EventSystem does, only enabled handlers on an active object hear the event.</summary>
		static void Handle<T>(GameObject go, Action<T> send)
		{
			foreach (Component c in go.components.ToList())
			{
				if (c is T handler && (!(c is Behaviour b) || b.enabled) && !c.destroyed && go.activeInHierarchy)
				{
					Call(() => send(handler));
				}
			}
		}

		/// <summary>Sends OnApplicationQuit, destroys every object and keeps PlayerPrefs as a restart would, so a test starts clean.</summary>
		public static void Quit()
		{
			SendAll(Live(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList(), "OnApplicationQuit", false);
			foreach (GameObject root in objects.Where(it => it.transform.parentValue == null).ToList())
			{
				DestroyNow(root);
			}
			objects.Clear();
			loads.Clear();
			_coroutines.Clear();
			_toDestroy.Clear();
			_pendingKeys.Clear();
			keysDown.Clear();
			pointer = _pendingPointer = _lastPointer = Vector3.zero;
			pointerDown = _pendingDown = pointerWasDown = _dragging = false;
			_dragged = null;
			frameCount = 0;
			quitRequested = false;
			PlayerPrefs.Restart();
			Random.Restart();
			Prefabs.Clear();
			Purchasing.UnityPurchasing.Restart();
		}

		internal static IEnumerable<Component> Live(Type type)
		{
			return objects.Where(it => !it.destroyed && it.activeInHierarchy).SelectMany(it => it.components).Where(type.IsInstanceOfType).ToList();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		static void SendAll(List<MonoBehaviour> behaviours, string message, bool running = true)
		{
			foreach (MonoBehaviour b in behaviours)
			{
				if (!running || Runs(b))
				{
					Send(b, message);
				}
			}
		}

		internal static void Send(MonoBehaviour b, string message, object argument = null)
		{
			MethodInfo method;
			Type type = b.GetType();
			if (!_messages.TryGetValue((type, message), out method))
			{
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(it => it.Name == message && it.GetParameters().Length <= 1);
				}
				_messages[(type, message)] = method;
			}
			if (method != null)
			{
				Call(() => method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument }));
			}
		}

		/// <summary>Sends a message with its argument to every script on the object, as SendMessage does.</summary>
		internal static void SendToObject(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.destroyed && b.awoken)
				{
					Send(b, message, argument);
				}
			}
		}

		/// <summary>As Unity does, an exception in a script is logged and the frame goes on.</summary>
		internal static void Call(Action action)
		{
			try
			{
				action();
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}

		internal static void Awaken(Component component)
		{
			MonoBehaviour b = component as MonoBehaviour;
			if (b == null || b.destroyed)
			{
				return;
			}
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				Send(b, "OnEnable");
			}
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour b = behaviour as MonoBehaviour;
			if (b == null || !b.gameObject.inScene || !b.gameObject.activeInHierarchy)
			{
				return;
			}
			if (b.enabled)
			{
				Awaken(b);
			}
			else
			{
				Send(b, "OnDisable");
			}
		}

		/// <summary>Sends Awake/OnEnable or OnDisable down the part of the hierarchy whose activity changed.</summary>
		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (go.inScene && !go.destroyed && go.activeInHierarchy != was)
			{
				Activate(go, !was);
			}
		}

		static void Activate(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToList())
			{
				if (active)
				{
					Awaken(c);
				}
				else if (c is MonoBehaviour b && b.enabled && b.awoken)
				{
					Send(b, "OnDisable");
					StopCoroutines(it => it.owner == b);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				if (child.gameObject.activeSelfValue)
				{
					Activate(child.gameObject, active);
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !_toDestroy.Contains(obj))
			{
				_toDestroy.Add(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				if (go.inScene && go.activeInHierarchy)
				{
					Activate(go, false);
				}
				End(go);
				if (go.transform.parentValue != null)
				{
					go.transform.parentValue.children.Remove(go.transform);
				}
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy)
				{
					Send(b, "OnDisable");
				}
				EndComponent(c);
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void End(GameObject go)
		{
			foreach (Component c in go.components.ToList())
			{
				EndComponent(c);
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				End(child.gameObject);
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static void EndComponent(Component c)
		{
			if (c is MonoBehaviour b && b.awoken)
			{
				Send(b, "OnDestroy");
				StopCoroutines(it => it.owner == b);
			}
			c.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in _coroutines.Where(which))
			{
				co.done = true;
			}
		}

		static void Step(Coroutine co)
		{
			bool more = false;
			Call(() => more = co.routine.MoveNext());
			if (!more)
			{
				co.done = true;
				return;
			}
			object wait = co.routine.Current;
			if (wait is IEnumerator nested)
			{
				wait = StartCoroutine(co.owner, nested);
			}
			co.wait = wait;
			co.frame = frameCount;
			if (wait is WaitForSeconds seconds)
			{
				co.until = Time.time + seconds.seconds;
			}
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine co in _coroutines.ToList())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					co.done = true;
				}
				else if (endOfFrame ? co.wait is WaitForEndOfFrame : Ready(co))
				{
					Step(co);
				}
			}
			_coroutines.RemoveAll(it => it.done);
		}

		static bool Ready(Coroutine co)
		{
			if (co.wait is WaitForEndOfFrame)
			{
				return false;
			}
			if (co.wait is WaitForSeconds)
			{
				return Time.time >= co.until - 0.0001f;
			}
			if (co.wait is Coroutine child)
			{
				return child.done;
			}
			return frameCount > co.frame;
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.StandIn;

	public static class Time
	{
		public static float time
		{
			// Time is counted from frames at 1/60 s each, with no wall clock: after 90 frames it
			// reads 1.5.
			get { return (float)(Player.frameCount / 60.0); }
		}

		public static float deltaTime
		{
			// Every frame lasts the same fixed 1/60 s in this stub, unlike Unity, where deltaTime
			// follows the real time each frame took.
			get { return 1f / 60f; }
		}

		public static float realtimeSinceStartup
		{
			// This stub gives game time here, unlike Unity, which counts the real time since
			// startup.
			get { return time; }
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal int frame;
		internal float until;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Player.keysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			// Every axis name gives 0 in this stub, unlike Unity, which returns the configured
			// axis value and throws for an axis that is not set up.
			return 0f;
		}

		public static Vector3 mousePosition
		{
			get { return Player.pointer; }
		}

		public static bool GetMouseButton(int button)
		{
			// Only button 0 can read as held here; every other button always reads false, unlike
			// Unity, which reports the real buttons.
			return button == 0 && Player.pointerDown;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Player.pointerDown && !Player.pointerWasDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !Player.pointerDown && Player.pointerWasDown;
		}

		public static Touch[] touches
		{
			// This stub reports the pointer as touch 0 even when it stands for the mouse, unlike
			// Unity on a desktop, where the mouse gives no touches.
			get { return Player.touches; }
		}

		public static int touchCount
		{
			get { return Player.touches.Length; }
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }

		public Vector2 position { get; set; }

		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only these two keys are defined here, with the same values Unity gives them; Unity's
		/// enum has many more.
		/// </summary>
		None = 0,
		Escape = 27
	}
}
