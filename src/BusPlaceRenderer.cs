/*
 * Tints one bus seat's image with the color listed for its passenger's type.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Passangers;

public class BusPlaceRenderer : MonoBehaviour
{
	public Image passengerSprite;

	public void ApplyPassangerData(PassangerData passangerData){
		passengerSprite.color = PassangerData.passangerColors[passangerData.type];
	}
}
