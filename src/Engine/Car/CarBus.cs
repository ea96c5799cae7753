/*
 * Tracks the bus's game state: the passengers it carries, the bus stop or gas station it is in,
 * and star areas, and raises events when these change. Iso trigger callbacks set _currentStation
 * and _onGasStation and dispatch the enter and exit events the UI listens to, and the delivery and
 * boarding checks read that state. Awake creates the passenger data and scales the CarController's
 * forward and backward top speeds by the current skin's factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Passangers;
using Engine.Abstract;
using Flunity.Utils;
using IsoTools;
using UnityEngine;

namespace Engine.Car
{
    [RequireComponent(typeof(CarController))]
    public class CarBus : MapIsoObject
    {
	    public event Action<BusStop> onEnterStation;
	    public event Action onExitStation;
		public event Action onEnterGasStation;
		public event Action onExitGasStation;
		public event Action<CitizenWithStar> onEnterStarArea;
		public event Action<CitizenWithStar> onExitStarArea;
		public event Action onDestroy;
        public event Action<PassangerData> onPassangerDeliver;
        public event Action<PassangerData> onPassangerBoarded;


        private CarController _car;
		private BusData _data;
		private BusStop _currentStation;
		private bool _onGasStation;

	    /// <summary>
	    /// Top-speed multiplier per bus skin; the current skin must have an entry or the indexer in
	    /// Awake throws. Example: BUS_5 turns a forward top speed of 10 into 13.
	    /// </summary>
	    private Dictionary<BusSkinType, float> _busSkinSpeedMap = new Dictionary<BusSkinType, float>()
	    {
	        {BusSkinType.BUS_1, 1.0f},
	        {BusSkinType.BUS_2, 1.1f},
	        {BusSkinType.BUS_3, 1.15f},
	        {BusSkinType.BUS_4, 1.25f},
	        {BusSkinType.BUS_5, 1.3f},
	        {BusSkinType.BUS_6, 1.4f},
	        {BusSkinType.BUS_7, 1.5f},
	        {BusSkinType.BUS_8, 1.5f},
	        {BusSkinType.BUS_9, 1.25f},
	        {BusSkinType.BUS_10, 1.5f},
	        {BusSkinType.BUS_11, 1.5f}
	    };



        void Awake () {
			_data = new BusData(8);
			_car = GetComponent<CarController> ();

		    _car.maxSpeedForward *= _busSkinSpeedMap[MonoSingleton<GameController>.Instance.userInfo.currentBusSkin];
		    _car.maxSpeedBackward *= _busSkinSpeedMap[MonoSingleton<GameController>.Instance.userInfo.currentBusSkin];
        }

		void OnDestroy ()
		{
		    if (onDestroy != null)
		    {
		        onDestroy();
		    }
		}

		
		/// <summary>
		/// Moves each passenger whose goal is the current stop from the bus to the stop, notifying
		/// the location and listeners for each one, then dispatches a single data update.
		/// GetArivedPassangers returns a separate list, so removing from _data during the loop is
		/// allowed.
		/// </summary>
		public void DisambarkArivedPassangers () {
			if (_currentStation == null) {
				return;
			}
			foreach (PassangerData passanger in GetArivedPassangers()) {
				_currentStation.AddPassanger (passanger);
				_data.RemovePassanger (passanger);
				MonoSingleton<GameController>.Instance.location.OnPassangerDisembark (passanger);

                if (onPassangerDeliver != null)
                    onPassangerDeliver(passanger);
            }
			_data.DispatchUpdate ();
		}
		
		public void BoardPassanger (PassangerData passanger) {
			_data.AddPassanger (passanger);

            if (onPassangerBoarded != null)
                onPassangerBoarded(passanger);
        }

		public bool CanDeliverPassangers () {
			if (_currentStation == null) {
				return false;
			}

			return GetArivedPassangers ().Count > 0;
		}

		/// <summary>
		/// Boarding needs passengers still waiting at the stop, and a bus that is empty or whose
		/// first passenger already has the stop's passenger type.
		/// </summary>
		public bool CanBorderPassangers () {
			if (_currentStation == null) {
				return false;
			}
			return currentStation.ContainsNotArrivedPassangers () && (_data.passangers.Count == 0 || _data.passangers[0].type == currentStation.GetPassangersType());
		}

		/// <summary>
		/// Type of the first passenger, or EMPTY when the bus has none.
		/// </summary>
		public PassangerType CurrentPassangerType ()
		{
			var retValue = PassangerType.EMPTY;
			if (data.passangers.Count > 0) {
				retValue = data.passangers [0].type;
			}
			return retValue;
		}

		private List<PassangerData> GetArivedPassangers () {
			return _data.passangers.Where(it => it.goalStation == _currentStation.stationName).ToList();
		}

        /// <summary>
        /// The collider's tag decides the reaction; path nodes are destroyed on contact.
        /// </summary>
        private void OnIsoTriggerEnter (IsoCollider iso_collider) {
			if (iso_collider.gameObject.tag == LayersAndTags.TAGS.BUS_STOP.GetStringValue ()) {
				OnEnterStation (iso_collider.gameObject.GetComponent<BusStop> ());
			}
			if (iso_collider.gameObject.tag == LayersAndTags.TAGS.ROAD_STAR.GetStringValue ()) {
				OnStarCollect (iso_collider.gameObject.GetComponent<RoadStarController> ());
			}
			if (iso_collider.gameObject.tag == LayersAndTags.TAGS.GAS_STATION.GetStringValue ()) {
				OnEnterGasSatation ();
			}
			if (iso_collider.gameObject.tag == LayersAndTags.TAGS.PATH_NODE.GetStringValue ()) {
				Destroy (iso_collider.gameObject);
			}
		}

		/// <summary>
		/// Leaving any bus stop clears the current station, and leaving any gas station clears the
		/// flag.
		/// </summary>
		private void OnIsoTriggerExit (IsoCollider iso_collider) {
			if (iso_collider.gameObject.tag == LayersAndTags.TAGS.BUS_STOP.GetStringValue ()) {
				OnExitStation ();
			}
			if (iso_collider.gameObject.tag == LayersAndTags.TAGS.GAS_STATION.GetStringValue ()) {
				OnExitGasStation ();
			}
		}

		private void OnEnterStation (BusStop busStop) {
			_currentStation = busStop;
            EventUtil.Dispatch(onEnterStation, _currentStation);
		}

		private void OnExitStation () {
			_currentStation = null;
		    EventUtil.Dispatch(onExitStation);
        }
		
		private void OnEnterGasSatation () {
			_onGasStation = true;
		    EventUtil.Dispatch(onEnterGasStation);
        }

		private void OnExitGasStation () {
			_onGasStation = false;
            EventUtil.Dispatch(onExitGasStation);
        }
		
		/// <summary>
		/// Not reached from the trigger callbacks here; it only relays the citizen to listeners.
		/// </summary>
		public void OnEnterStarArea (CitizenWithStar citizen) {
            EventUtil.Dispatch(onEnterStarArea, citizen);
        }

        public void OnExitStarArea (CitizenWithStar citizen) {
            EventUtil.Dispatch(onExitStarArea, citizen);
        }

		private void OnStarCollect (RoadStarController roadStarController) {
			roadStarController.Consume ();
		}

		/// <summary>
		/// Stops the car only while it is at a stop.
		/// </summary>
		public void OpenDoor () {
			if (_currentStation != null) {
				_car.StopMoving ();
			}
		}

		public bool OnGasStation {
			get { return _onGasStation; }
			set { _onGasStation = value; }
		}

		public BusData data {
			get { return _data; }
		}

		public CarController car
		{
			get { return _car; }
		}

		public BusStop currentStation {
			get { return _currentStation; }
		}
	}
}
