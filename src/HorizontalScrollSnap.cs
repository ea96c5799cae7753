/*
 * Snaps a horizontal ScrollRect to whole pages, which are the children of ScreensContainer. Init
 * must run first: it collects the pages and records the container position for each, and until
 * then Update, DragStart, DragEnd and CenterOn do nothing. DragEnd and CenterOn pick a page
 * through FocusOn, and Update then eases the container towards it. OnCenter fires on every
 * assignment to currentPage, including null when a drag starts and the same page again when easing
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Flunity.Utils;

[RequireComponent(typeof(ScrollRect))]
public class HorizontalScrollSnap : MonoBehaviour{

	#region Fields

	public event Action<GameObject> OnCenter; 

	#endregion

	#region Variables

	List<GameObject> _pages = new List<GameObject>();
	[Tooltip("the container the screens or pages belong to")]
	public Transform ScreensContainer;
	[Tooltip("which screen or page to start on (starting at 1 for you designers)")]
	public int StartingScreen = 1;

	private List<Vector3> _positions;
    private ScrollRect _scrollRect;
    private Vector3 _lerpTarget;
    private bool _lerp;
    private int _currentFocus;
	[Tooltip("normalized screens changing delta")] 
	public float nextPageDelta;

	private float _dragStartPos;
	private GameObject _currentPage;

	private bool inited;
    #endregion

	#region Public methods

	// Use this for initialization
	public void Init()
    {
	    // Brings the canvas layout up to date so the positions sampled below are correct.
	    Canvas.ForceUpdateCanvases();
	    for (int i = 0; i < ScreensContainer.childCount; i++)
	    {
		    _pages.Add(ScreensContainer.transform.GetChild(i).transform.gameObject);
	    }
        // StartingScreen must be between 1 and the child count, or the index below throws.
        _currentFocus = StartingScreen - 1;
        currentPage = _pages[_currentFocus];
        _scrollRect = gameObject.GetComponent<ScrollRect>();
        _scrollRect.inertia = false;
        _lerp = false;
        _positions = new List<Vector3>();
        if (_pages.Count > 0)
        {
            for(int i = 0; i<_pages.Count;i++)
            {
                // Each page's container position is recorded by jumping the scroll rect to it,
                // e.g. 3 pages give 0, 0.5 and 1, and a single page 0.
                _scrollRect.horizontalNormalizedPosition = (float)i / Math.Max(_pages.Count-1, 1);
                _positions.Add(ScreensContainer.localPosition);
            }
        }
        // StartingScreen is 1-based.
        _scrollRect.horizontalNormalizedPosition = (float) (StartingScreen - 1) / Math.Max(_pages.Count - 1, 1);
		inited = true;
    }

    void Update()
    {
        if (_lerp && inited)
        {
            // Moves a fixed share of the remaining distance each frame, 10 times deltaTime, e.g. a
            // sixth at 60 frames per second.
            ScreensContainer.localPosition = Vector3.Lerp(ScreensContainer.localPosition, _lerpTarget, 10 * Time.deltaTime);
            if (Vector3.Distance(ScreensContainer.localPosition, _lerpTarget) < 0.001f)
            {
                // Reassigning the same page fires OnCenter again, marking the end of the snap.
                currentPage = _currentPage;
                _lerp = false;
            }

        }
	}
	public void DragStart()
	{
	    if (inited)
	    {
	        _dragStartPos = (_scrollRect.horizontalNormalizedPosition);
	        currentPage = null;
	        _lerp = false;
	    }
	}

	public void DragEnd()
	{
	    if (_scrollRect == null)
	    {
	        return;
	    }
	    if (_scrollRect.horizontal && inited)
        {
	        // Positive when the drag moved toward the start of the content, negative toward its
	        // end.
	        var dragPath = _dragStartPos - _scrollRect.horizontalNormalizedPosition;
	        if (nextPageDelta > 0 && Math.Abs(dragPath) > nextPageDelta)
	        {
	            // A drag longer than nextPageDelta moves exactly one page, e.g. start 0.5, end 0.7
	            // and delta 0.1 give dragPath -0.2 and the next page, clamped to the last.
	            FocusOn(Mathf.Clamp(_currentFocus + -Math.Sign(dragPath), 0, _pages.Count - 1));
	        }
	        else
	        {
	            // Shorter drags, or a zero or negative nextPageDelta, snap to the nearest recorded
	            // page position.
	            FocusOn(FindClosestFrom(ScreensContainer.localPosition, _positions));
	        }
		}
	}
    void FocusOn(int index)
    {
        _currentFocus = index;
        _lerp = true;
        _lerpTarget = _positions[index];
        currentPage = _pages[index];
    }


	private int FindClosestFrom(Vector3 start, List<Vector3> positions)
	{
		int resultIndex = 0;
	    Vector3 resultPos = Vector3.zero;
        float distance = float.PositiveInfinity;

	    for (var i = 0; i < _positions.Count; i++)
	    {
	        Vector3 pos = _positions[i];
	        // Strict comparison keeps the earlier page on a tie; with no positions the result is
	        // 0.
	        if (Vector3.Distance(start, pos) < distance)
	        {
	            distance = Vector3.Distance(start, pos);
	            resultPos = pos;
	            resultIndex = i;
            }
	    }
	    return resultIndex;
	}


	public void CenterOn(GameObject child)
    {
        if (_pages.Contains(child) && inited)
        {
            FocusOn(_pages.IndexOf(child));
        }
    }

	#endregion

	#region Setters/getters
	public GameObject currentPage
	{
		get { return _currentPage; }
		private set
		{
			_currentPage = value;
			EventUtil.Dispatch(OnCenter, _currentPage);
		}
	}

	public int pagesCount
	{
		get { return _pages.Count; }
	}
	#endregion
}
