/*
 * A tappable digit key that shows its value as label text and hands itself to onClick listeners
 * when clicked, so one handler can serve many keys.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DigitButton:MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {
	
	public Action<DigitButton> onClick;
	
	public int value;	
	public Text text;	
	
	void Awake()
	{		
		Refresh();
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{
	}
	
	public void OnPointerUp (PointerEventData eventData)
	{
		
	}
	
	public void OnPointerClick (PointerEventData eventData)
	{
		Flunity.Utils.EventUtil.Dispatch(onClick, this);
	}
	
	[ContextMenu("Refresh")]
	void Refresh()
	{
		text.text = value.ToString();
	}	
}
