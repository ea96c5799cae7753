/*
 * Shows pooled guide arrows over map targets while the location view is zoomed out, and hides them
 * again on zoom-in. The constructor hooks the location's zoom events. OnZoomOut picks targets from
 * the bus's first passenger, from stops with waiting passengers, and from gas stations while the
 * fuel task is open. OnZoomIn hides every shown arrow by deactivating it, and SetActive gates both
 * handlers.
 */
using System.Collections.Generic;
using System.Linq;
using Engine.Abstract;
using Engine.Car;
using UnityEngine;

namespace Engine.Location
{
	public class TaskHelper
	{
		private CarBus _bus;
		private BusStop[] _busStops;
		private GasStation[] _gasStations;
		private ObjectPooler _arrowObjectPool;
		private List<GameObject> _activeArrows = new List<GameObject>();
		/// <summary>
		/// Set on zoom-out so that repeated zoom-out events don't stack a second set of arrows;
		/// cleared on zoom-in.
		/// </summary>
		private bool _showed;
		private bool _active = true;

		public TaskHelper(CarBus bus, BusStop[] busStops, GasStation[] gasStations, GameObject arrowPrefab)
		{
			_bus = bus;
			_busStops = busStops;
			_gasStations = gasStations;
			// Arrows come from a pool that starts with five objects. Hiding an arrow only
			// deactivates it, so the same objects are reused across zooms.
			_arrowObjectPool = new ObjectPooler(arrowPrefab, 5, true);
			GameController.Instance.location.onZoomIn += OnZoomIn;
			GameController.Instance.location.onZoomOut += OnZoomOut;
		}

		private void OnZoomIn()
		{
			if (!_active)
			{
				return;
			}
			// Deactivating an arrow is how it goes back to the pool. The list is cleared so the
			// next zoom-out starts from an empty set.
			_showed = false;
			foreach (GameObject gameObject in _activeArrows)
			{
				gameObject.SetActive(false);
			}
			_activeArrows.Clear();
		}

		private void OnZoomOut()
		{
			if (!_active)
			{
				return;
			}
			if (_showed)
			{
				return;
			}
			_showed = true;
			// With passengers on board, only the first passenger's goal stop gets an arrow.
			// Otherwise every stop that still has not-arrived passengers gets one.
			if (_bus.data.passangers.Count > 0)
			{
				BusStop busStop = _busStops.FirstOrDefault(it => it.stationName == _bus.data.passangers[0].goalStation);
				this.ShowArrow(busStop);
			}
			else
			{
				BusStop[] busStops = _busStops.Where(it => it.ContainsNotArrivedPassangers()).ToArray();
				foreach (BusStop busStop in busStops)
				{
					this.ShowArrow(busStop);
				}
			}

			// Gas-station arrows are added on top of the stop arrows whenever the location's fuel
			// one-step task exists and is not yet completed.
			var task = GameController.Instance.location.data.GetOneStepTaskByType(OneStepTaskType.FUEL);
			if (task != null && !task.completed)
			{
				foreach (var busStop in _gasStations)
				{
					this.ShowArrow(busStop);
				}
			}
		}

		private void ShowArrow(ITutorialObject tutorialObject)
		{
			IsoTools.IsoObject arrow = this._arrowObjectPool.GetPooledObject().GetComponent<IsoTools.IsoObject>();
			// The arrow is placed at the target's TutorArrowPos and recorded so that OnZoomIn can
			// hide it later.
			arrow.position = tutorialObject.TutorArrowPos;
			arrow.gameObject.SetActive(true);
			_activeArrows.Add(arrow.gameObject);
		}

		/// <summary>
		/// With false, both zoom handlers return at once, so arrows already shown stay visible
		/// until a zoom-in happens while active.
		/// </summary>
		public void SetActive(bool value)
		{ 
			_active = value;
		}
	}
}
