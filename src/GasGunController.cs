using System;
using UnityEngine;
using Flunity.Utils;
using UnityEngine.EventSystems;

/// <summary>
/// A fuel gun on the column: the player drags it, and while it is dragged it raises OnDrag so the
/// forecastle can take it. Let go anywhere else, it goes back to where it hung.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class GasGunController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public FuelGunData data;
	public bool IsInForecastle;
	private BoxCollider2D _collider;
	private Vector3 _columnPos;
	private bool _dragged;

	public event Action<GasGunController> OnDrag;

	private void Awake()
	{
		_collider = GetComponent<BoxCollider2D>();
		_columnPos = transform.localPosition;
	}

	public Bounds GlobalBounds
	{
		get { return _collider.bounds; }
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		// A gun in the tank stays there until the column hands it back.
		_dragged = !IsInForecastle;
	}

	// Explicit, as the event already takes the name OnDrag.
	void IDragHandler.OnDrag(PointerEventData eventData)
	{
		if (_dragged)
		{
			transform.position = eventData.position;
			EventUtil.Dispatch(OnDrag, this);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (_dragged)
		{
			Release();
			ReturnToColumn();
		}
	}

	/// <summary>
	/// Stops following the pointer, and leaves the gun where it is.
	/// </summary>
	public void Release()
	{
		_dragged = false;
	}

	public void PlayInForecastleAnimation()
	{
		GetComponent<Animation>().Play();
	}

	public void ReturnToColumn()
	{
		transform.localPosition = _columnPos;
	}
}
