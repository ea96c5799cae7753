/*
 * Builds one RadioControl dot per page and lights only the dot whose index matches the current
 * page.
 */
using System.Collections.Generic;
using UnityEngine;

public class PaginatorController : MonoBehaviour
{
		public GameObject paginatorItemPrefab;

		private List <RadioControl> _paginatorItems = new List<RadioControl>();

		public void Init(int pagesCount)
		{
				// Appends to the existing list, so a second Init adds another full set of dots.
				for (int i = 0; i < pagesCount; i++)
				{
						GameObject go = (GameObject)Instantiate(paginatorItemPrefab, transform, false);
						RadioControl control = go.GetComponent <RadioControl>();
						control.index = i;
						_paginatorItems.Add(control);
				}
		
		}

		public void UpdatePaginator(int pageIndex)
		{
				for (int i = 0; i < _paginatorItems.Count; i++)
				{
						// A page index with no matching dot, such as -1, leaves every dot
						// disabled.
						_paginatorItems [i].SetState(pageIndex == _paginatorItems [i].index ? RadiControlState.ENABLED : RadiControlState.DISABLED);
				}
		}
}
