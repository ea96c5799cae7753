/*
 * Tints the icon with the color mapped to its passenger type, on Awake and from the Refresh
 * context menu.
 */
using UnityEngine;
using Data.Passangers;
using Data.Passangers.Trash;
using Data.Passangers.Worker;

public class BusStationTypeSign : MonoBehaviour {
	
	public SpriteRenderer icon;
	
	public PassangerType passangerType;
	
	void Awake() {
		SetIconColorByType();
	}
	
	[ContextMenu("Refresh")]
	public void SetIconColorByType () {
		icon.color = PassangerData.passangerColors[passangerType];
	}
}
