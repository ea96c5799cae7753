/*
 * Tutorial step that waits for a car to reach a node. Invoke only subscribes to transition
 * changes, so the step completes later, inside the handler.
 */
using Engine.Car;
using Engine.Map;

namespace Engine.Tutorial {
	
	/// <summary>
	/// Go to node.
	/// </summary>
	public class GoToNode : TutorialActionBase {
		private CarController _car;
		private PathNode _toNode;
		
		public GoToNode(CarController car, PathNode toNode) {
			_car = car;
			_toNode = toNode;
		}
		
		public override void Invoke() {
			_car.onCurrentTransitionChanged += OnCarTransitionChange;
		}

		private void OnCarTransitionChange () {
			// Once the car's FromNode is the target, the handler unsubscribes and stops the car
			// there.
			if (_car.FromNode == _toNode) {
				_car.onCurrentTransitionChanged -= OnCarTransitionChange;
				_car.StopMoving();
				completed = true;
			}
		}
	}
}
