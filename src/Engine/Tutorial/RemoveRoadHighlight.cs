/*
 * Clears road highlighting by destroying every GameObject under the container that carries an
 * IsoObject, then completes at once.
 */
using Engine.Abstract;
using Engine.Car;
using IsoTools;
using UnityEngine;

namespace Engine.Tutorial
{
    public class RemoveRoadHighlight : TutorialActionBase
    {
        private GameObject _pathObjectsContainer;

        public RemoveRoadHighlight(GameObject pathObjectsContainer)
        {
            _pathObjectsContainer = pathObjectsContainer;
        }

        public override void Invoke()
        {
            // GetComponentsInChildren also returns a component on the container itself, so a
            // container that has an IsoObject is destroyed too.
            foreach (var isoObject in _pathObjectsContainer.GetComponentsInChildren<IsoObject>())
            {
                Object.Destroy(isoObject.gameObject);
            }
            completed = true;
        }
    }
}
