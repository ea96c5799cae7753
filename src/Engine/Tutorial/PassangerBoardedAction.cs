/*
 * Counts passenger boardings on a bus from the moment Invoke subscribes, and marks the action
 * completed once the count reaches the goal.
 */
using Data.Passangers;
using Engine.Car;
using UnityEngine;

namespace Engine.Tutorial
{
    public class PassangerBoardedAction : TutorialActionBase
    {
        private CarBus _bus;
        private int _bordedCount;
        private int _bordedGoal;

        public PassangerBoardedAction(CarBus bus, int bordedGoal)
        {
            _bordedGoal = bordedGoal;
            _bus = bus;
        }

        public override void Invoke()
        {
            _bus.onPassangerBoarded += OnCarTransitionChange;
        }

        private void OnCarTransitionChange(PassangerData passanger)
        {
            _bordedCount++;
            // With a goal of 0 or 1, the first boarding completes the action. After that the
            // handler is removed, so later boardings are not counted.
            if (_bordedCount >= _bordedGoal)
            {
                _bus.onPassangerBoarded -= OnCarTransitionChange;
                completed = true;
            }
        }
    }
}
