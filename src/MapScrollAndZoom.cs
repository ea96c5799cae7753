/*
 * Camera handler that pans the map by dragging and zooms between two fixed sizes. Each
 * UpdateCamera recomputes pan sensitivity and lets the base apply the position and zoom deltas. It
 * then clears the zoom request and stores the current drag point, which the next frame's delta is
 * measured from. ControlNeeded keeps the camera on a one- or two-finger touch on the map outside
 * UI, on camera movement since control was given, on a pending zoom, or within a second of control
 * being picked.
 */
using UnityEngine;
using System;


/// <summary>
/// allows map movement and zoom by touch
/// </summary>
public class MapScrollAndZoom : BoundsCorrectCamera
{
	public const float MOVE_START_DELTA = 0.5f;
	public const float ZOOM_START_DELTA = 3;


	private Nullable<Vector2> _prevMoveFocus;
    private float _zoomDelta = 0;
	private float _moveSenssitivityX = 1f;
	private float _moveSenssitivityY = 1f;

    public MapScrollAndZoom(IsoTools.IsoWorld isoWorld, Bounds bounds) : base(isoWorld, bounds)
    {
    }
    

	public override void UpdateCamera ()
	{
		TryUpdateSensitivity();
		base.UpdateCamera ();
        _zoomDelta = 0;
		_prevMoveFocus = GetCurrentMoveFocus();
	}

	/// <summary>
	/// Dropping the previous focus makes the next drag start with zero delta instead of jumping
	/// from the old touch point.
	/// </summary>
	internal override void OnControlReleased ()
	{
		base.OnControlReleased ();
		_prevMoveFocus = null;
	}

	public override bool ControlNeeded ()
	{
		bool needControl = false;
		int touchesLenth = GetTouchesLenght();

        var hoveredUi = Engine.Abstract.MonoSingleton<GameController>.Instance.location.IsUIObjectHoveredByCursor();

        if (!hoveredUi && touchesLenth > 0 && touchesLenth <= 2)
        {
			needControl = Engine.Abstract.MonoSingleton<GameController>.Instance.location.MouseToWorldRaycast(LOCATION_BOUNDS_TAG);
		}
		if (controlGiven) {
			if (camera.transform.position != _cameraPosition || camera.orthographicSize != _cameraOrthographicSize)
				{
					needControl = true;
				}
		}
		if (Math.Abs(_zoomDelta) > 0)
        {
			needControl = true;
		}

        double sedFromLastControl = (DateTime.Now - _controlPickedTime).TotalSeconds;
        if (sedFromLastControl <= 1)
        {
            needControl = true;
        }
		
		return needControl;
	}
	
	protected override float GetZoomDelta ()
	{
		return _zoomDelta;
	}

	/// <summary>
	/// Toggles between the two limits: at or above max size it requests the jump down to min, at or
	/// below min it requests the jump up, and in between it does nothing. Example: min 5, max 10,
	/// size 10 gives delta -5.
	/// </summary>
	public void TrigerZoom()
	{
	    if (camera.orthographicSize >= _maxZoom)
	    {
            _zoomDelta = _minZoom - _maxZoom;
	        return;
	    }

	    if (camera.orthographicSize <= _minZoom)
	        _zoomDelta = _maxZoom -_minZoom;
	}

    /// <summary>
    /// The delta is the previous point minus the current one, so the map follows the finger; it
    /// stays zero when either point is missing, then pixels are scaled to world units.
    /// </summary>
    protected override Vector3 GetPositionDelta()
	{
        Vector3 positionDelta = new Vector3();
		Nullable<Vector2> curFsocus = GetCurrentMoveFocus();
		if (_prevMoveFocus != null && curFsocus != null )
		{
			positionDelta = _prevMoveFocus.Value - curFsocus.Value;
		}
		positionDelta.x *= _moveSenssitivityX;
		positionDelta.y *= _moveSenssitivityY;
		return positionDelta;
	}

	/// <summary>
	/// World units per pixel are the orthographic size times 2 over screen height; for example,
	/// size 5 on a 1000-pixel screen gives 0.01.
	/// </summary>
	private void TryUpdateSensitivity ()
	{
		if (_prevCameraZoom != _cameraOrthographicSize)
		{
			int screenHeight = Screen.height;
			this._moveSenssitivityX = this._cameraOrthographicSize * 2 / (float) screenHeight;
			this._moveSenssitivityY = this._cameraOrthographicSize * 2 / (float) screenHeight;
		}
	}
	
	private static int GetTouchesLenght ()
	{
		int touchesLenth = 0;
		if (IsTochScreen ())
		{
			touchesLenth = Input.touches.Length;
		}
		else if (Input.GetMouseButton (0))
		{
			touchesLenth = 1;
		}

		return touchesLenth;
	}

	/// <summary>
	/// Only the first touch drives the pan, so a second finger does not shift the focus.
	/// </summary>
	private Nullable<Vector2> GetCurrentMoveFocus  ()
	{
        Nullable<Vector2> move_focus = null;
		if (IsTochScreen ())
		{
			int touchesLenth = GetTouchesLenght ();
			if (touchesLenth > 0) {
				Touch[] touches = Input.touches;
				if (touchesLenth >= 1)
				{
					move_focus = touches[0].position;
				}
			}
		}
		else if (Input.GetMouseButton (0))
        {
			move_focus = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		return move_focus;
	}

	private static bool IsTochScreen ()
	{
		return true;
	}

}
