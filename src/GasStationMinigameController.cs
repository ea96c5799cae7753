/*
 * Holds the gas-station minigame popup screen and takes that screen's data into _data when
 * InitScene runs.
 */
using System.Collections.Generic;
using Engine.Abstract;
using UnityEngine;
using Engine;
using Flunity;
using Flunity.Utils;

public class GasStationMinigameController : MonoBehaviour
{
	private GasStationgMinigameData _data;
	private List<GameObject> fillingGuns;
	public EPopupGasStationMinigame screen;
	
	public void OnDestroy()
	{
	}
	
	protected void InitScene()
	{
		_data = screen.data;
	}
}
