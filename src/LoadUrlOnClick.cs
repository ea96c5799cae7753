/*
 * Opens a link on click once the player passes the parental gate popup. The click is announced
 * first, then the popup is shown with a callback that sends the analytics event, if one is set,
 * and opens the chosen link.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Flunity.Utils;
using System;
using Engine.Abstract;
using UnityEngine.Analytics;

public class LoadUrlOnClick : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler {

	public string url;
	public string iOSUrl;
	public string WP8Url;
	public string AndroidUrl;
	public string analyticsId;
	
	public event Action onClick;
	
    public void OnPointerClick (PointerEventData eventData)
	{
		OnClick();
		
	}
	
	public void OnPointerUp (PointerEventData eventData)
	{
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{		
	}
	
	void OnClick ()
	{
		EventUtil.Dispatch(onClick);
		Debug.Log("LoadUrlOnClick");
		string platformUrl = url;
	
		// Any non-empty AndroidUrl replaces url on every platform.
		if (!string.IsNullOrEmpty(AndroidUrl)) {
			platformUrl = AndroidUrl;
		}
		GameController.Instance.screenManager.ShowPopup(ScreenIds.Screens.PARENT_GATE_POPUP, new ParentalGatePopupData() { onComplete = () => {
				if(analyticsId.Length > 0) {
					Analytics.CustomEvent(analyticsId);
				}
				Application.OpenURL(platformUrl);
			}
		});
	}
}
