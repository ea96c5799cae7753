// Stand-in for Unity's UI: Canvas, UnityEngine.UI (state only, nothing drawn), UnityEngine.Events
// and UnityEngine.EventSystems. StandIn.Player.Click drives the buttons.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera,
		WorldSpace
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }

		public bool pixelPerfect { get; set; }

		public bool overrideSorting { get; set; }

		public int sortingOrder { get; set; }

		/// <summary>Nothing is laid out or drawn, so there is nothing to update.</summary>
		public static void ForceUpdateCanvases()
		{
		}
	}

	public class Texture : Object
	{
		public int width { get; set; }

		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>Art is blank: a sprite is its name.</summary>
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			// The rect, pivot and pixelsPerUnit are dropped and the sprite keeps no texture, while
			// Unity's sprite carries all of them; here only the texture's name survives.
			return new Sprite { name = texture.name };
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		[NonSerialized]
		List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_listeners.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			_listeners.Remove(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in _listeners.ToArray())
			{
				call();
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		[NonSerialized]
		List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			_listeners.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in _listeners.ToArray())
			{
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		/// <summary>Nothing is laid out, so the pointer is never over a UI element.</summary>
		public bool IsPointerOverGameObject()
		{
			return false;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}

		public bool sendNavigationEvents { get; set; }

		public int pixelDragThreshold { get; set; }
	}

	public class StandaloneInputModule : UIBehaviour
	{
		public string horizontalAxis { get; set; }

		public string verticalAxis { get; set; }
	}

	public class PointerEventData
	{
		public Vector2 position { get; set; }
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	/// <summary>
	/// The settings are only stored here, while Unity's CanvasScaler sets the canvas's scale factor
	/// from them.
	/// </summary>
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode
		{
			ConstantPixelSize,
			ScaleWithScreenSize
		}

		public ScaleMode uiScaleMode { get; set; }

		public float matchWidthOrHeight { get; set; }

		public Vector2 referenceResolution { get; set; }
	}

	public class GraphicRaycaster : UIBehaviour
	{
	}

	public class Graphic : UIBehaviour
	{
		[SerializeField]
		Color m_Color = Color.white;

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}
	}

	public class Image : Graphic
	{
		[SerializeField]
		Sprite m_Sprite;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		/// <summary>
		/// This does nothing here, while Unity resizes the RectTransform to the sprite's pixel
		/// size.
		/// </summary>
		public void SetNativeSize()
		{
		}

	}

	public class Text : Graphic
	{
		[SerializeField]
		string m_Text = string.Empty;

		public string text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField]
		bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField]
		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}
	}

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		[SerializeField]
		bool m_IsOn;
		[SerializeField]
		ToggleEvent m_OnValueChanged = new ToggleEvent();

		/// <summary>A change calls onValueChanged.</summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn != value)
				{
					m_IsOn = value;
					m_OnValueChanged.Invoke(value);
				}
			}
		}

		public ToggleEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}
	}

	/// <summary>State only: nothing is laid out, so the content does not move.</summary>
	public class ScrollRect : UIBehaviour
	{
		public bool horizontal { get; set; }

		public bool inertia { get; set; }

		public float horizontalNormalizedPosition { get; set; }
	}

	public class HorizontalLayoutGroup : UIBehaviour
	{
	}
}
