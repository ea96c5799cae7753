using System;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tells its listeners when it is clicked, passing itself, as the info screen's tab buttons do.
/// </summary>
public class ClickDispatcher : MonoBehaviour, IPointerClickHandler
{
	public event Action<ClickDispatcher> OnClick;

	public void OnPointerClick(PointerEventData eventData)
	{
		EventUtil.Dispatch(OnClick, this);
	}
}
