/*
 * Shows a bus's passengers as a row of colored seats kept in step with the bus data. Init builds
 * one seat per unit of capacity and subscribes UpdateView to the data's OnUpdate event, which
 * OnDestroy removes.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.Passangers;

public class BusSatusPanel : MonoBehaviour
{

	public GameObject placePrefab;
	public Transform placesParrent;

	#region Components


	#endregion

	#region Variables

	private BusData _busData;
	private List<BusPlaceRenderer> _places;
    private int _currentPassangerCount;
    private Animation _showAnimation;

    #endregion

    #region Public methods

    public void Init(BusData data){
		_busData = data;

		_places = new List<BusPlaceRenderer>();

		_busData.OnUpdate += UpdateView;

		for(int i = 0; i < _busData.capacity; i++){
			GameObject place = Instantiate(placePrefab, placesParrent.transform, false);
			place.transform.localScale = Vector3.one;
			place.transform.localPosition = Vector3.zero;
			place.name = "place_" + (i + 1);
			_places.Add(place.GetComponent<BusPlaceRenderer>());
		}
        // Recording the count before the first UpdateView means the show animation does not play
        // here, even when the bus already has passengers.
        _currentPassangerCount = _busData.passangers.Count;
        _showAnimation = gameObject.GetComponent<Animation>();
        UpdateView();
	}

	#endregion

	#region Private methods

	private void UpdateView(){

		placesParrent.gameObject.SetActive(_busData.passangers.Count > 0);
        // Plays only when the bus goes from empty to occupied, e.g. 0 to 1 passengers, never from
        // 1 to 2.
        if (_currentPassangerCount == 0 && _busData.passangers.Count > 0 && _showAnimation != null)
        {
            _showAnimation.Play();
        }
		// Passengers fill seats in order; seats past the passenger count are hidden, and
		// passengers beyond capacity are not shown.
		for(int i = 0; i < _busData.capacity; i++){
			if(i < _busData.passangers.Count){
				_places[i].gameObject.SetActive(true);
				_places[i].ApplyPassangerData(_busData.passangers[i]);
			}else{
				_places[i].gameObject.SetActive(false);
			}
		}
        _currentPassangerCount = _busData.passangers.Count;
    }
	private void OnDestroy()
	{
		_busData.OnUpdate -= UpdateView;
	}

	#endregion
}
