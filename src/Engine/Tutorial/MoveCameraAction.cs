/*
 * Plays a tutorial animation clip under an anchor and waits for the player to scroll the map
 * camera. Invoke spawns the clip, hooks Update to the tutorial script's onUpdate and records the
 * camera's position. Each tick compares the current camera position with that start. Once it has
 * moved far enough, the action unhooks itself, destroys the clip and marks itself completed.
 */
using Data.Content.Location;
using Engine.Abstract;
using UnityEngine;

namespace Engine.Tutorial
{
    public class MoveCameraAction : TutorialActionBase
    {
        private GameObject _tutorialPref;
        private Transform _anchor;
        private GameObject _tutorClip;
        private Vector3 _cameraStartPos;
        private LevelTutorialBase _tutorialScript;

        public MoveCameraAction(GameObject tutorialPref, Transform anchor, LevelTutorialBase tutorialScript)
        {
            _tutorialScript = tutorialScript;
            _tutorialPref = tutorialPref;
            _anchor = anchor;
        }

        public override void Invoke()
        {
            _tutorClip = Object.Instantiate(_tutorialPref, _anchor.transform, false);
            _tutorClip.GetComponent<Animation>().Play();
            _tutorialScript.onUpdate += Update;
            _cameraStartPos = GameController.Instance.location.mapScrollCamera.camera.transform.position;
        }

        private void Update()
        {
            // Straight-line distance in world units. For example, a start of (0,0,-10) and a
            // current position of (6,6,-10) give about 8.49, which is above 8 and finishes the
            // step.
            if ((_cameraStartPos - GameController.Instance.location.mapScrollCamera.camera.transform.position).magnitude > 8)
            {
                OnMoveComplete();
            }
        }

        private void OnMoveComplete()
        {
            // Unhooking first keeps later ticks from running this again on a clip that has already
            // been destroyed.
            _tutorialScript.onUpdate -= Update;
            Object.Destroy(_tutorClip);
            completed = true;
        }
    }
}
