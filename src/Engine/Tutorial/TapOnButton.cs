/*
 * A tutorial step that puts a hint prefab on a button and completes when the player clicks that
 * button. Invoke subscribes to the click and spawns the hint; the click handler destroys the hint,
 * unsubscribes, then sets completed so the owning chain moves on.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Engine.Tutorial
{
    public class TapOnButton:TutorialActionBase
    {
        private Button _button;
        private GameObject _tutorialPref;
        private GameObject _tutorClip;
        public TapOnButton(Button button, GameObject tutorialPref)
        {
            _tutorialPref = tutorialPref;
            _button = button;
        }

        public override void Invoke()
        {
            _button.onClick.AddListener(OnButtonClick);
            var anchor = _button.gameObject.transform.Find("tutorialAnchor");
            // The hint is spawned under the button first; a child named tutorialAnchor, when
            // found, takes over as its parent and pose.
            _tutorClip = GameObject.Instantiate(_tutorialPref, _button.transform, false);
            if (anchor != null)
            {
                _tutorClip.transform.SetParent(anchor.transform);
                _tutorClip.transform.position = anchor.position;
                _tutorClip.transform.rotation = anchor.rotation;
                _tutorClip.transform.localScale = Vector3.one;
            }

        }

        private void OnButtonClick()
        {
            GameObject.Destroy(_tutorClip);
            _button.onClick.RemoveListener(OnButtonClick);
            completed = true;
        }
    }
}
