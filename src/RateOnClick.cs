using System;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The rate link: a click raises onRateClick with the store link it holds.
/// </summary>
public class RateOnClick : MonoBehaviour, IPointerClickHandler
{
	public string url;

	public event Action<string> onRateClick;

	public void OnPointerClick(PointerEventData eventData)
	{
		EventUtil.Dispatch(onRateClick, url);
	}
}
