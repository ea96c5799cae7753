/*
 * Shows a tap-hint clip on the UI canvas that follows a car, and waits for the player to select
 * that car. Invoke creates the clip, subscribes to the car's onSelect and to the tutorial script's
 * onUpdate, and caches the iso world's camera. Each update moves the clip to the car's projected
 * screen position. Selecting the car unsubscribes both handlers, destroys the clip and marks the
 * action completed.
 */
using System;
using Engine.Car;
using UnityEngine;

namespace Engine.Tutorial
{
    public class SelectCarAction : TutorialActionBase
    {
        private CarController _car;
        private Canvas _canvas;
        private GameObject _tapClipPref;
        private LevelTutorialBase _tutorialScript;
        private Camera _camera;
        private RectTransform _tutorClipTransform;

        public SelectCarAction(CarController car, Canvas canvas, GameObject tapClipPref, LevelTutorialBase tutorialScript)
        {
            _tutorialScript = tutorialScript;
            _car = car;
            _canvas = canvas;
            _tapClipPref = tapClipPref;
        }

        public override void Invoke()
        {
            var clip = UnityEngine.Object.Instantiate(_tapClipPref, _canvas.transform, false);
            _tutorClipTransform = clip.GetComponent<RectTransform>();
            _tutorClipTransform.SetParent(_canvas.transform, false);
            // With both anchors at zero, anchoredPosition is measured from the canvas's
            // bottom-left corner, which matches screen-point coordinates.
            _tutorClipTransform.anchorMax = Vector2.zero;
            _tutorClipTransform.anchorMin = Vector2.zero;
            _car.onSelect += OnCarSelected;
            _tutorialScript.onUpdate += UdateTutorClipPosition;
            // UdateTutorClipPosition reads this camera on each update.
            _camera = _car.IsoObject.isoWorld.gameObject.GetComponent<Camera>();
        }

        private void UdateTutorClipPosition()
        {
            // Scales screen pixels so the screen's height maps to 768 units. On a 1536-pixel-high
            // screen the ratio is 0.5, so a point at screen y 1000 lands at 500.
            var ratio = 768f/Screen.height;
            // Aims at a point 80% of the car's iso size away from its origin, so the hint sits on
            // the car and not at its corner.
            var pos = _car.IsoObject.isoWorld.IsoToScreen(_car.IsoObject.position + _car.IsoObject.size * 0.8f);
            _tutorClipTransform.anchoredPosition = _camera.WorldToScreenPoint(pos) * ratio;
        }

        private void OnCarSelected()
        {
            _car.onSelect -= OnCarSelected;
            _tutorialScript.onUpdate -= UdateTutorClipPosition;
            UnityEngine.Object.Destroy(_tutorClipTransform.gameObject);
            completed = true;
        }
    }
}
