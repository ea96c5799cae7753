/*
 * Carries the callback that the parental gate raises after a correct answer.
 */
using System;

public class ParentalGatePopupData{
	
	public Action onComplete;
}
