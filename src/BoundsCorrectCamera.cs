/*
 * Moves an orthographic camera toward a target position and size each frame and keeps its view
 * inside a fixed world rectangle. Subclasses supply the position and zoom deltas for each frame.
 * UpdateCamera first rebuilds the view rectangle from the target state. ValidiateCameraTransition
 * then clamps the zoom and moves the centre so the whole view fits in _bounds, and only after that
 * are the deltas added to the target fields, which the real camera eases toward. Init must run
 * before any update, because the zoom limits depend on the camera's aspect.
 */
using System;
using Engine.Car;
using Engine.Abstract;
using Engine.Helpers;
using Flunity.Utils;

using System.Collections.Generic;
using Engine.Location;
using IsoTools;
using UnityEngine;

public abstract class BoundsCorrectCamera : CameraHandlerBase
{
    /// <summary>
    /// Distance each corner of the bounds is pulled inward, so the side segments lie just inside
    /// the rectangle.
    /// </summary>
    public const float EPS = 0.0001f;
    public const string LOCATION_BOUNDS_TAG = "LocationBounds";
	/// <summary>
	/// Limits on the orthographic size, which is half the visible height in world units.
	/// </summary>
	public const float MAX_ZOOM = 30f;
	public const float MIN_ZOOM = 7f;

	public Action<bool> onZoomEnableChange;

	protected float _minZoom;
	protected float _maxZoom;
	/// <summary>
	/// Target size from the previous frame; the zoom-limit events fire only on a frame where the
	/// target size changed.
	/// </summary>
	protected float _prevCameraZoom = 0f;

    private Dictionary<CameraEdge, Vector3> cameraEdges = new Dictionary<CameraEdge, Vector3>();
    private Dictionary<CameraEdge, Segment> cameraDiagonals = new Dictionary<CameraEdge, Segment>();
    /// <summary>
    /// Left, top, right and bottom sides of the bounds, in that order; they are filled in the
    /// constructor.
    /// </summary>
    private Segment[] boundsSideSegments = { Segment.zero, Segment.zero, Segment.zero, Segment.zero };

    private bool _scrollEnabled = true;
    private bool _zoomEnabled = true;

    /// <summary>
    /// Set to the current time on pick and on every frame the camera still moves; set to
    /// DateTime.MinValue on release.
    /// </summary>
    protected DateTime _controlPickedTime;
	private Vector2 _zoomFocus;
	
	protected abstract float GetZoomDelta();
	protected abstract Vector3 GetPositionDelta();

    private Bounds _bounds;
    private Bounds _cameraBounds;

	/// <summary>
	/// Target state that the real camera eases toward; all clamping works on these fields, not on
	/// the camera transform.
	/// </summary>
	protected Vector3 _cameraPosition;
	protected float _cameraOrthographicSize;

    public BoundsCorrectCamera(IsoWorld isoWorld, Bounds bounds)
    {
        _bounds = bounds;
        
        Vector3 bottomLeft = _bounds.min;
        // The four corners are each shifted EPS toward the inside and joined clockwise from the
        // bottom-left.
        Vector3 bottomLeftInner = bottomLeft + new Vector3(EPS, EPS);
        Vector3 topLeft = new Vector3(bottomLeft.x, bottomLeft.y + _bounds.size.y, 0) + new Vector3(EPS, -EPS);
        Vector3 topRight = new Vector3(bottomLeft.x + _bounds.size.x, bottomLeft.y + _bounds.size.y, 0) + new Vector3(-EPS, -EPS);
        Vector3 bottomRight = new Vector3(bottomLeft.x + _bounds.size.x, bottomLeft.y) + new Vector3(-EPS, EPS);

        boundsSideSegments[0] = new Segment(bottomLeftInner, topLeft);
        boundsSideSegments[1] = new Segment(topLeft, topRight);
        boundsSideSegments[2] = new Segment(topRight, bottomRight);
        boundsSideSegments[3] = new Segment(bottomRight, bottomLeftInner);
        
        priority = HandlerPriority.MIDDLE;
    }

    public override void Init(Camera cam)
    {
        base.Init(cam);
        _cameraPosition = this.camera.transform.position;
		_cameraOrthographicSize = this.camera.orthographicSize;
		CalculateZoomParams();
    }

	private void CalculateZoomParams()
	{
		_minZoom = MIN_ZOOM;
		// Caps the half-height so the full view width (2 * size * aspect) also fits. Example:
		// bounds 40x30 with aspect 1.6 gives min(15, 12.5) - 1 = 11.5, which is below 30.
		_maxZoom = Mathf.Min(Mathf.Min(_bounds.size.y/2, _bounds.size.x/(2*camera.aspect)) - 1f, MAX_ZOOM);
		_zoomFocus = new Vector2(0.5f * Screen.width, 0.5f * Screen.height);
	}

    public override void UpdateCamera()
    {
        // Must run before validation, because it refreshes _cameraBounds, which the clamp scales.
        UpdateCameraDiagonals();

        Vector3 positionDelta = GetPositionDelta();
        float zoomDelta = GetZoomDelta();
        ValidiateCameraTransition(ref positionDelta, ref zoomDelta);

        if(_scrollEnabled)
        	_cameraPosition +=  positionDelta;
        if(_zoomEnabled)
        {
        	_cameraOrthographicSize += zoomDelta;
			    		        
	        // Fires OnZoomOut or OnZoomIn once when the target size reaches a limit within 0.001;
	        // because of _prevCameraZoom, staying at the limit does not fire them again.
	        if(_prevCameraZoom != _cameraOrthographicSize)
	        {		
	        	if(Mathf.Abs(_cameraOrthographicSize - _maxZoom) <= 0.001f)
	        	{
					GameController.Instance.location.OnZoomOut();
        		}
        		if(Mathf.Abs(_cameraOrthographicSize -_minZoom) <= 0.001f)
        		{
					GameController.Instance.location.OnZoomIn();
        		}
	        }

	        _prevCameraZoom = _cameraOrthographicSize;
	        
	       	zoomDelta = 0f;
        }
        
        if (camera.transform.position != _cameraPosition)
        {
            // Closes 20% of the remaining gap each frame, so a gap of 10 becomes 8, then 6.4.
            camera.transform.position = Vector3.Lerp(camera.transform.position, _cameraPosition, 0.2f);
            _controlPickedTime = DateTime.Now;
        }

		if(camera.orthographicSize != _cameraOrthographicSize)
		{
			// Eases the size 40% per frame and snaps once the gap is within 0.001, so the lerp
			// never leaves a tiny residual difference.
			if(Mathf.Abs(camera.orthographicSize - _cameraOrthographicSize) > 0.001f)
			{
				camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, _cameraOrthographicSize, 0.4f);
			}
			else
			{
				camera.orthographicSize = _cameraOrthographicSize;
			}
			_controlPickedTime = DateTime.Now;
		}

        base.UpdateCamera();
    }

	internal override void OnControlPicked()
	{
		_controlPickedTime = DateTime.Now;
		// Syncs the targets to the camera's current state, so taking control does not make the
		// camera jump toward stale targets.
		_cameraPosition = camera.transform.position;
		_cameraOrthographicSize = camera.orthographicSize;
	}

	internal override void OnControlReleased()
	{
		_controlPickedTime = DateTime.MinValue;
		// Reset so the zoom-limit check on the next pick sees a change and can fire again.
		_prevCameraZoom = 0f;
	}

    /// <summary>
    /// Finds the first bounds side crossed by the given view diagonal and returns the vector from
    /// the view corner to the crossing point; it returns zero when nothing crosses or no crossing
    /// point is found.
    /// </summary>
    private Vector3 GetOutBoundsDelta(Vector3 cameraEdge, Segment cameraDiagonal)
    {
        Vector3 delta = Vector3.zero;
        Segment? boundsCrossingSegment = GetBoundsCrossingSegment(cameraDiagonal);
        if (boundsCrossingSegment != null)
        {
            Vector2? crossPoint = SegmentHelper.GetCrossingPoint(boundsCrossingSegment.Value, cameraDiagonal);
            if (crossPoint != null)
            {
                Vector3 outSideEdge = new Vector3(crossPoint.Value.x, crossPoint.Value.y);
                delta = outSideEdge - cameraEdge;
            }
        }
        return delta;
    }

    private Segment? GetBoundsCrossingSegment(Segment segmentForCrossing)
    {
        Segment? crossingSegment = default(Segment?);
        // The first match wins, in the order left, top, right, bottom.
        foreach (Segment s in boundsSideSegments)
        {
            if (SegmentHelper.AreCrossing(s, segmentForCrossing))
            {
                crossingSegment = s;
                break;
            }
        }
        return crossingSegment;
    }
    
    private void ValidiateCameraTransition(ref Vector3 positionDelta, ref float zoomDelta)
    {
		// Both checks use the unclamped newZoom. Example: size 8 with delta -3 at min 7 turns the
		// delta into -1.
		float newZoom = _cameraOrthographicSize + zoomDelta;
		if (newZoom < _minZoom)
		{
			zoomDelta = _minZoom - _cameraOrthographicSize;
		}
		if (newZoom > _maxZoom)
		{
			zoomDelta =  _maxZoom - _cameraOrthographicSize;
		}

	    float oldHeight = 2*_cameraOrthographicSize;
        float newHeight = oldHeight + 2*zoomDelta;

        Bounds scaledCameraBounds = new Bounds(_cameraBounds.center, _cameraBounds.size  * (newHeight/oldHeight));
        // The area where the view centre may lie: the bounds shrunk by the scaled view size.
        // Example: bounds 40x30 and a 16x10 view give 24x20, so the centre may move at most 12
        // either way on x.
        Bounds resBound = new Bounds(_bounds.center, _bounds.size - scaledCameraBounds.size);
		if (!resBound.Contains(_cameraPosition + positionDelta))
		{
		    // An out-of-range target is pulled to the nearest allowed point, and in that case the
		    // focus-keeping shift below is skipped.
		    Vector3 closestPoint = resBound.ClosestPoint(_cameraPosition + positionDelta);
		    positionDelta =  closestPoint - _cameraPosition;
		}
		else if (Math.Abs(zoomDelta) > 0)
		{
			// Keeps the _zoomFocus screen point fixed in the world while zooming. deltaScale is
			// the change in world units per pixel, so the pixel offset of the focus from the
			// screen centre turns into a world shift.
			Vector2 scaleOffset = _zoomFocus - 0.5f*new Vector2(camera.pixelWidth, camera.pixelHeight);
            float deltaScale = 2*zoomDelta/camera.pixelHeight;
			Vector2 focusOffset = scaleOffset * deltaScale;
			positionDelta = positionDelta - new Vector3(focusOffset.x, focusOffset.y);
		}
    }
    
	/// <summary>
	/// Same clamping as UpdateCamera, but the result is applied at once: there is no easing, no
	/// check of the scroll or zoom flags, and no zoom-limit events.
	/// </summary>
	public void ForceUpdateCamera()
	{
        UpdateCameraDiagonals();

		Vector3 positionDelta = GetPositionDelta();
        float zoomDelta = GetZoomDelta();
		ValidiateCameraTransition(ref positionDelta, ref zoomDelta);
		
		_cameraPosition += positionDelta;
        _cameraOrthographicSize += zoomDelta;

        camera.transform.position = _cameraPosition;
	    camera.orthographicSize = _cameraOrthographicSize;
	}

    private void UpdateCameraDiagonals()
    {
        float cameraHeight = 2 * _cameraOrthographicSize;
        float cameraWidth = cameraHeight * camera.aspect;
 
        // The corners come from the live camera and are moved by the gap between it and the
        // target, so they describe the target view.
        Vector3 offset = _cameraPosition - camera.transform.position;
        Vector3 bottomLeft = camera.ScreenToWorldPoint(new Vector2(0, 0)) + offset;
        Vector2 topLeft = new Vector2(bottomLeft.x, bottomLeft.y + cameraHeight);
        Vector2 topRight = new Vector2(bottomLeft.x + cameraWidth, bottomLeft.y + cameraHeight);
        Vector2 bottomRight = new Vector2(bottomLeft.x + cameraWidth, bottomLeft.y);

        cameraEdges[CameraEdge.BOTTOM_LEFT] = bottomLeft;
        cameraEdges[CameraEdge.TOP_LEFT] = topLeft;
        cameraEdges[CameraEdge.TOP_RIGHT] = topRight;
        cameraEdges[CameraEdge.BOTTOM_RIGHT] = bottomRight;

        cameraDiagonals = GetDiagonalsDictionary(cameraEdges[CameraEdge.BOTTOM_LEFT],
            cameraEdges[CameraEdge.TOP_RIGHT],
            cameraEdges[CameraEdge.BOTTOM_RIGHT],
            cameraEdges[CameraEdge.TOP_LEFT]);
        
        // Only the size of this rectangle is used by the clamp; its centre is the live camera
        // position.
        _cameraBounds =  new Bounds(this.camera.transform.position, new Vector3(cameraWidth, cameraHeight));
    }

    private Dictionary<CameraEdge, Segment> GetDiagonalsDictionary(Vector3 bottomLeft, Vector3 topRight,
        Vector3 bottomRight, Vector3 topLeft)
    {
        Dictionary<CameraEdge, Segment> diagonals = new Dictionary<CameraEdge, Segment>();

        Segment diagonalFromBottomRightToTopLeft = new Segment(bottomRight, topLeft);
        Segment diagonalFromBottomLeftToTopRight = new Segment(bottomLeft, topRight);
        // Each corner maps to the diagonal that passes through it, so opposite corners share one
        // segment.
        diagonals[CameraEdge.BOTTOM_LEFT] = diagonalFromBottomLeftToTopRight;
        diagonals[CameraEdge.TOP_RIGHT] = diagonalFromBottomLeftToTopRight;
        diagonals[CameraEdge.BOTTOM_RIGHT] = diagonalFromBottomRightToTopLeft;
        diagonals[CameraEdge.TOP_LEFT] = diagonalFromBottomRightToTopLeft;

        return diagonals;
    }

    public bool GetScrollEnabled()
    {
    	return _scrollEnabled;
    }

    public void SetScrollEnabled(bool value)
    {
    	_scrollEnabled = value;
    }

    public bool GetZoomEnabled()
    {
    	return _zoomEnabled;
    }

    public void SetZoomEnabled(bool value)
    {
    	_zoomEnabled = value;
    	// Every change is reported, even when the value stays the same.
    	onZoomEnableChange.Dispatch(value);
    }
}
