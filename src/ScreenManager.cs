/*
 * Manages UI screens on one canvas: a single current full screen plus a list of popup ids above
 * it. Screens are loaded as prefabs from Resources, placed under the canvas, stretched to fill it
 * and started with ProcessAdd. Showing a screen closes the current one and every tracked popup.
 * Popups stack on top and notify the current screen when they are shown or closed. The canvas is
 * found by tag, or created with its own EventSystem, on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using EventU = UnityEngine.EventSystems;
using StringEnums;

public class ScreenManager
{
		/// <summary>
		/// Filled lazily through the canvas property, so read that property rather than this field.
		/// </summary>
		private Canvas _canvas;
		private ScreenIds.Screens _currentScreenId;
		/// <summary>
		/// Popup ids in the order shown; an id repeats if the same popup is shown twice.
		/// </summary>
		private List <ScreenIds.Screens> _popups = new List<ScreenIds.Screens>();

		private void FindOrCreateCanvas()
		{
				Canvas[] canvases = GameObject.FindObjectsOfType <Canvas>();
				for (int i = 0; i < canvases.Length; i++)
				{
						// The first canvas with the UI canvas tag is used; if there is none, a new
						// canvas is built.
						if (canvases [i].tag == LayersAndTags.TAGS.UI_CANVAS.GetStringValue())
						{
								_canvas = canvases [i];
								break;
						}

				}
				if (_canvas == null)
				{
						_canvas = CreateCanvas();
				}
		}

		public Canvas canvas
		{
				get {
						if (_canvas == null)
						{
								FindOrCreateCanvas();
						}
			
						return _canvas;
				}
		}

		public BaseScreen ShowScreen(ScreenIds.Screens screenId)
		{
				return ShowScreen(screenId, null);
		}

		public BaseScreen ShowScreen(ScreenIds.Screens newScreenId, object data)
		{
				if (newScreenId == ScreenIds.Screens.NULL)
				{
						return null;
				}

				BaseScreen screen = GetScreen(newScreenId);
				// ScreenData receives the outgoing current id as the previous screen.
				screen.InitScreen(new ScreenData(_currentScreenId, newScreenId, data));
				PositionScreenRelativeCanvas(screen);

				BaseScreen currentScreen = GetActiveScreenById(_currentScreenId);
				if (currentScreen != null)
				{
						currentScreen.CloseScreen();
				}

				foreach (ScreenIds.Screens popupId in _popups)
				{
						BaseScreen popup = GetActiveScreenById(popupId);
						if (popup != null)
						{
								popup.CloseScreen();
						}
				}
				// Popups closed here are dropped from the list directly, with no onClose handler
				// attached as in ClosePopup.
				_popups.Clear();

				_currentScreenId = screen.screenId;
				screen.ProcessAdd();
				return screen;
		}

		private BaseScreen GetActiveScreenById(ScreenIds.Screens id)
		{
				BaseScreen screen = null;
				BaseScreen[] screens = canvas.GetComponentsInChildren <BaseScreen>();
				if (screens != null)
				{
						screen = screens.FirstOrDefault(it => it.screenId == id);
				}

				return screen;
		}

		public BaseScreen ShowPopup(ScreenIds.Screens screenId)
		{
				return ShowPopup(screenId, null);
		}

		public BaseScreen ShowPopup(ScreenIds.Screens popupId, object data)
		{
				BaseScreen screen = GetScreen(popupId);
				// Popups get NULL as their previous screen id.
				screen.InitScreen(new ScreenData(ScreenIds.Screens.NULL, popupId, data));
				PositionScreenRelativeCanvas(screen);

				BaseScreen currentScreen = GetActiveScreenById(_currentScreenId);
				if (currentScreen != null)
				{
						currentScreen.OnPopupShowed();
						var can = screen.gameObject.GetComponent <Canvas>();
						// Only a popup with its own overriding canvas is reordered. Its sorting
						// order becomes the current screen's popupsCount, read after
						// OnPopupShowed.
						if (can != null && can.overrideSorting)
						{
								can.sortingOrder = currentScreen.popupsCount;
						}
				}
				// The id is tracked even when no current screen is found.
				_popups.Add(popupId);

				screen.ProcessAdd();
				return screen;
		}

		public void CloseAllPopups()
		{
				// Iterates over a copy because OnPopupClose removes ids from _popups while popups
				// close.
				foreach (ScreenIds.Screens popup in _popups.ToList())
				{
						ClosePopup(popup);
				}
		}

		public void ClosePopup(ScreenIds.Screens screenId)
		{
				// LastOrDefault with an equality test returns screenId when it is listed and NULL
				// otherwise, so an unlisted id, or NULL itself, closes nothing.
				ScreenIds.Screens popupId = _popups.LastOrDefault(it => it == screenId);
				if (popupId != ScreenIds.Screens.NULL)
				{
						BaseScreen popup = GetActiveScreenById(popupId);
						if (popup != null)
						{
								// The id leaves _popups only when the popup raises onClose, not
								// here.
								popup.onClose += OnPopupClose;
								popup.CloseScreen();
						}
				}
		}

		private void OnPopupClose(BaseScreen popup)
		{
				// The handler is detached first so a later close of the same instance does not run
				// it again. Remove drops only the first occurrence of the id.
				popup.onClose -= OnPopupClose;
				_popups.Remove(popup.screenId);

				BaseScreen currentScreen = GetActiveScreenById(_currentScreenId);
				if (currentScreen != null)
				{
						currentScreen.OnPopupClosed();
				}
		}

		private BaseScreen GetScreen(ScreenIds.Screens screen)
		{
				Object res = Resources.Load(screen.GetStringValue());
				if (res == null)
				{
						throw new UnityException("Something wrong happened with the screen: [" + screen + "]. Please check the screen path or name to be the same in ScreenIds");
				}
				GameObject scr = Object.Instantiate(res, canvas.transform, false) as GameObject;

				BaseScreen baseScreen = scr.GetComponent<BaseScreen>();
				if (baseScreen == null)
				{
						throw new UnityException("The GameObject representing a screen has not a BaseScreen script. Please attach a script of subtype BaseScreen in [" + scr.name + "]");
				}

				// Activated in case the prefab was saved inactive.
				baseScreen.gameObject.SetActive(true);
				return baseScreen;
		}

		private BaseScreen GetTopWindow()
		{
				if (_popups.Count > 0)
				{
						return GetActiveScreenById(_popups.Last());
				}
				return GetActiveScreenById(_currentScreenId);
		}

		private void PositionScreenRelativeCanvas(BaseScreen screen)
		{
				RectTransform rt = screen.gameObject.GetComponent<RectTransform>();

				rt.transform.localScale = Vector3.one;

				// Anchors are stretched to the canvas edges with scale 1 and zero local position;
				// SetAsLastSibling draws the screen above earlier siblings.
				rt.anchorMin = new Vector2(0, 0);
				rt.anchorMax = new Vector2(1, 1);
				rt.localPosition = new Vector3();
				screen.gameObject.transform.SetAsLastSibling();
		}

		public Canvas CreateCanvas()
		{
				GameObject go = new GameObject("UICanvas");
				go.layer = 5;
				go.transform.SetAsFirstSibling();
				go.tag = LayersAndTags.TAGS.UI_CANVAS.GetStringValue();

				Canvas canvas = go.AddComponent<Canvas>();
				canvas.renderMode = RenderMode.ScreenSpaceOverlay;
				canvas.pixelPerfect = true;
				// Order -1 draws this canvas behind canvases left at the default order 0.
				canvas.sortingOrder = -1;

				var canvasScaler = go.AddComponent <UnityEngine.UI.CanvasScaler>();
				canvasScaler.uiScaleMode = UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize;
				// A match value of 1 scales by height only, against 768: a 1536-pixel-tall screen
				// gives a scale of 2.
				canvasScaler.matchWidthOrHeight = 1;
				canvasScaler.referenceResolution = new Vector2(1024, 768);

				go.AddComponent<UnityEngine.UI.GraphicRaycaster>();

				// UI input needs an EventSystem with an input module, so one is created as a child
				// of the canvas.
				var eventSys = new GameObject("EventSystem");
				eventSys.transform.SetParent(go.transform);
				EventU.EventSystem eSys = eventSys.AddComponent<EventU.EventSystem>();
				eSys.sendNavigationEvents = true;
				eSys.pixelDragThreshold = 5;
				EventU.StandaloneInputModule inputModule = eventSys.AddComponent<EventU.StandaloneInputModule>();
				inputModule.horizontalAxis = "Horizontal";
				inputModule.verticalAxis = "Vertical";

				return canvas;
		}
}
