/*
 * Camera handler that follows a car's screen position and always pulls the zoom back toward the
 * minimum, inside the inherited bounds clamp.
 */
using Engine.Abstract;
using Engine.Car;
using Engine.Helpers;
using IsoTools;
using System;
using UnityEngine;

namespace Engine.Location
{
	public class CarFollowCamera : BoundsCorrectCamera
	{
		public bool forceControllNeeded = false;

		private CarController _car;

		public float speedZoomMultiplier = 5f;
	
		public CarFollowCamera(CarController car, IsoWorld isoWorld, Bounds bounds) : base(isoWorld, bounds)
		{
			_car = car;
		}

		public override void Init(Camera cam)
		{
			base.Init(cam);
		}

		public override bool ControlNeeded()
		{
		    // Because controlGiven is included, a handler that holds control never releases itself
		    // in UpdateCamera.
		    return System.Math.Abs(GetZoomDelta()) > 0 || _car.inputController.active || controlGiven || forceControllNeeded;
		}

		protected override Vector3 GetPositionDelta()
		{
			// Keeps the current z, so only x and y follow the car.
			return new Vector3(_car.screenPos.x, _car.screenPos.y, _cameraPosition.z) - _cameraPosition;
		}

		protected override float GetZoomDelta()
		{
			// The delta needed to reach _minZoom in one step; it is clamped later by the bounds
			// check.
			return _minZoom - _cameraOrthographicSize;
		}

		internal override void OnControlPicked()
		{
			// The forced request lasts for only one grant.
			forceControllNeeded = false;

			base.OnControlPicked();
		}
	}
}
