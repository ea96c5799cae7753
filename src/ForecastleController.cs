/*
 * Fuel-nozzle receptacle. Awake picks one gun from fuelGuns as the required type and tints the
 * cover with that gun's color. A dragged gun that overlaps the collider, has the required type and
 * meets a non-empty column is released and eased onto the anchor. It then plays its animation, and
 * after one second the column starts counting. When the column reports empty, the gun returns to
 * the column.
 */
using System.Collections;
using System.Collections.Generic;
using Engine.Abstract;
using UnityEngine;
using Flunity.Utils;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider2D))]
public class ForecastleController : MonoBehaviour
{
	public List<GasGunController> fuelGuns;
	public FuelGunType gunType;
	public GameObject gunAnchor;
	public FuelColumnController column;
	public Image cover;
	private GasGunController _currentGun;
	private BoxCollider2D _collider;
	private Vector3 _gunReleasePos;

	private void Awake()
	{
		foreach (GasGunController gun in fuelGuns)
		{
			gun.OnDrag += OnGunDrag;
		}
		GasGunController gasGunController = fuelGuns[RandomUtil.RandomInt(0, fuelGuns.Count - 1)];
		gunType = gasGunController.data.type;
		cover.color = gasGunController.data.color;
		_collider = GetComponent<BoxCollider2D>();
		column.onBecomeEmpty += OnColumnBecomeEmpty;
	}

	private void OnGunDrag(GasGunController gun)
	{
		// An inserted gun is ignored so further drag events don't start a second move.
		if (gun.IsInForecastle)
		{
			return;
		}
		
		// Uses 3D Bounds.Intersects between this collider and the gun's bounds.
		if (GlobalBounds.Intersects(gun.GlobalBounds) && gun.data.type == gunType && !column.IsEmpty())
		{
			_currentGun = gun;
			_currentGun.IsInForecastle = true;
			_currentGun.Release();
			// The release position is the start point of the lerp.
			_gunReleasePos = _currentGun.transform.position;
			StartCoroutine(MoveGunToForecastle(0.5f));
		}
	}

	public Bounds GlobalBounds
	{
		get { return _collider.bounds; }
	}

	private IEnumerator MoveGunToForecastle(float seconds)
	{
		float t = 0;
		// t rises from 0 by deltaTime/seconds each frame; with 0.5 seconds at 60 fps that is about
		// 0.033 per frame. Mathf.SmoothStep clamps t, so the last frame lands exactly on the
		// anchor.
		while (t <= 1)
		{
			t += Time.deltaTime / seconds;
			_currentGun.transform.position = Vector3.Lerp(_gunReleasePos, this.gunAnchor.transform.position, Mathf.SmoothStep(0, 1, t));
			yield return false;
		}
		_currentGun.PlayInForecastleAnimation();
		yield return new WaitForSeconds(1);
		column.ConsumeFuel();
	}

	private void OnColumnBecomeEmpty()
	{
		// The inserted gun is sent back and forgotten, so a new gun can be inserted.
		if (_currentGun != null)
		{
			_currentGun.IsInForecastle = false;
			_currentGun.ReturnToColumn();
			_currentGun = null;
		}
	}
}
