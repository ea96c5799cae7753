/*
 * Watches the bus distance each frame and tells the bus when it enters or leaves this citizen's
 * star range. Consume plays the star effect, adds to the location's star count, clears the
 * citizen's skin suffix and marks the star as taken.
 */
using UnityEngine;
using IsoTools;
using Engine.Car;
using Engine.Map;

[RequireComponent(typeof(CitizenController))]
public class CitizenWithStar : MonoBehaviour {
	const string CITIZEN_WITH_STAR_TAG = "CitizenWithStar";

	CitizenController _controller;
	bool _consumed = false;
	CarBus _car;

	public Animation starAnimation;
	bool _carInRange = false;
	float CAR_INFLUENCE_RANGE = 12;

	void Start() {
		_controller = GetComponent<CitizenController>();
		starAnimation.gameObject.SetActive(false);
		_car = GameObject.FindGameObjectWithTag(LayersAndTags.TAGS.CAR.GetStringValue()).GetComponent<CarBus>();
	}
	
	// Update is called once per frame
	void Update () {
		// Entry is reported once per approach and only before the star is consumed. Exit is
		// reported whenever a reported bus moves away.
		if (!_consumed && IsCarInInfluenceRange() && !_carInRange) {
			_car.OnEnterStarArea(this);
			_carInRange = true;
		} else if (!IsCarInInfluenceRange() && _carInRange) {
			_car.OnExitStarArea(this);
			_carInRange = false;
		}
	}
	
	public void Consume() {
		starAnimation.gameObject.SetActive(true);
		starAnimation.Play();
		GameController.Instance.sfxController.PlaySound( GameController.Instance.sfxConfig.star_taken );
		GameController.Instance.location.starsCollected++;
		
		_controller.charPrefix = string.Empty;
		_controller.UpdateView();
		_consumed = true;
		
		_car.OnExitStarArea(this);
	}
	
	public bool IsCarInInfluenceRange() {
		// Compares the distance between iso positions against 12, with the boundary counting as in
		// range.
		float dist = (_car.car.position - _controller.IsoObject.position).magnitude;
		return dist <= CAR_INFLUENCE_RANGE;
	}
	
	public IsoObject isoObject{
		get { return _controller.IsoObject; }
	}
}
