/*
 * Paginator entry that shows or hides its content object on request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIPaginatorItem : MonoBehaviour
{
		public GameObject content;

		public void SetItemActive(bool isActive)
		{
				content.SetActive(isActive);
		}
}
