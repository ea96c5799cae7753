/*
 * Holds prefabs, arrow buttons, a layout grid, a scroll snap and a paginator, plus a page size of
 * two panels.
 */
using Flunity.Utils;
using Statistics;
using UnityEngine;
using UnityEngine.UI;

public class OtherGamesPanelController : MonoBehaviour
{

		private const int PANELS_PER_PAGE = 2;

		public GameObject gameViewPrefab;
		public GameObject gamesPagePrefab;

		public Button btnLeft;
		public Button btnRight;
		
		public HorizontalLayoutGroup grid;
		public HorizontalScrollSnap snapToChildScript;
		public PaginatorController paginator;
}
