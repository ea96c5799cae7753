/*
 * Camera handler with VERY_HIGH priority that always wants control; while it holds control, it
 * moves the camera to the minigame canvas and hides the location UI, then restores the previous
 * camera position and the UI on release.
 */
using UnityEngine;
using Engine.Location;
using Engine.Abstract;


public class MinigameCameraHandler : CameraHandlerBase
{
	private Vector3 _cameraPrevPos;
	private Canvas _canvas;

	public MinigameCameraHandler (Canvas canvas)
	{
		_canvas = canvas;
		priority = HandlerPriority.VERY_HIGH;
	}

	public override bool ControlNeeded () {
		return true;
	}

	internal override void OnControlPicked ()
	{
        MonoSingleton<GameController>.Instance.location.SetUiVisible(false);
		_cameraPrevPos = camera.transform.position;
		camera.transform.position = _canvas.transform.position;
	}

	internal override void OnControlReleased ()
	{
		MonoSingleton<GameController>.Instance.location.SetUiVisible(true);
		camera.transform.position = _cameraPrevPos;
	}

}
