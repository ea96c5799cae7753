/*
 * A map element whose tutorial arrow sits at its box collider's bounds centre with z dropped; the
 * collider is cached in Start.
 */
using UnityEngine;
using IsoTools;

[RequireComponent(typeof(IsoBoxCollider))]
public class GasStation : Engine.MapElement, ITutorialObject
{
    private IsoBoxCollider _collider;

	// Use this for initialization
	void Start () 
    {
        _collider = GetComponent<IsoBoxCollider>();
	}

    #region ITutorialObject
    public Vector3 TutorArrowPos
    {
        get
        {
            return new Vector3(_collider.bounds.center.x, _collider.bounds.center.y);
        }
    }
    #endregion
}
