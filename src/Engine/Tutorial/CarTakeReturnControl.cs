/*
 * Tutorial step that takes input away from a car or gives it back, then finishes at once.
 */
using Engine.Car;
using Engine.Tutorial;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Engine.Tutorial {
	/// <summary>
	/// Car take return control.
	/// </summary>
	public class CarTakeReturnControl : TutorialActionBase {
		private bool _takeControl;
		private CarController _car;

		public CarTakeReturnControl(CarController car, bool takeControl = true) {
			_takeControl = takeControl;
			_car = car;
		}
		
		public override void Invoke() {
			// takeControl true (the default) disables the car's input controller; false enables it
			// again.
			_car.inputController.enabled = !_takeControl;
			completed = true;
		}
	}
}
