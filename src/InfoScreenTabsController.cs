/*
 * Tab switcher with buttons and tabs paired by list index. A click shows only the matching tab and
 * marks its button with a taller size and the active color. Awake hides the last button, shifts
 * all buttons, subscribes to clicks and selects index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfoScreenTabsController : MonoBehaviour
{
		public Color activeButtonColor;
		public Color defaultButtonColor;

		public List <RectTransform> buttons;
		public List <GameObject> tabs;

		private float _defaultHeight;
		private void Awake()
		{
				int lastTabId =  buttons.Count - 1;
				buttons [lastTabId].gameObject.SetActive(false);
				
				foreach (RectTransform rect in buttons)
				{
						// Moves each button right by half its own width, so a 200-wide button
						// moves 100.
						rect.anchoredPosition += new Vector2(rect.rect.width / 2f, 0);

				}

				foreach (RectTransform rect in buttons)
				{
						rect.GetComponent <ClickDispatcher>().OnClick += OnButtonClick;
						// This is overwritten on each pass, so the last button's height becomes
						// the base height.
						_defaultHeight = rect.sizeDelta.y;
				}

				SetActiveTab(0);
				SetActiveButton(0);
		}

		private void OnButtonClick(ClickDispatcher btn)
		{
				RectTransform rect = btn.GetComponent<RectTransform>();
				// A button missing from the list gives index -1, which hides every tab and
				// highlights none.
				SetActiveTab(buttons.IndexOf(rect));
				SetActiveButton(buttons.IndexOf(rect));
		}

		private void SetActiveTab(int index)
		{
				for (int i = 0; i < tabs.Count; i++)
				{
						tabs[i].SetActive(i == index);
				}
		}

		private void SetActiveButton(int index)
		{
				for (int i = 0; i < buttons.Count; i++)
				{
						// The active button is 10% taller, so a base height of 80 gives 88.
						buttons[i].sizeDelta = new Vector2(buttons[i].sizeDelta.x, _defaultHeight * (i == index ? 1.1f : 1f));
						buttons[i].GetComponent <Image>().color = i == index ? activeButtonColor : defaultButtonColor;
				}
		}
}
