/*
 * Loads a stop's passengers from the JSON config named by location and station, then gives each
 * one a renderer placed under a free slot transform. Adding and removing passengers updates both
 * the passenger list and the passenger-to-renderer dictionary, so every listed passenger has
 * exactly one renderer. When the iso object becomes invisible, passengers whose goal station is
 * this stop are removed. The query methods return new lists, filtered by runtime type or by
 * whether the passenger still has a different goal station.
 */
using UnityEngine;
using IsoTools;
using System.Collections.Generic;
using System.Linq;
using Data.Passangers;
using Flunity.Utils;
using Data.Passangers.Cook;

[RequireComponent(typeof(IsoBoxCollider))]
[RequireComponent(typeof(PassangerRendererFactory))]
public class BusStop : Engine.MapElement , ITutorialObject{
	public bool debugDraw = false;
	
	public string locationName;
	public string stationName;
	public Transform[] rendererPositions;

	List<PassangerData> _passangers;
	Dictionary<PassangerData, PassangerRenderer> _renderers;
	
	PassangerRendererFactory _rendererFactory;
	IsoBoxCollider _collider;

	public void Start() {
		_passangers = BusStopConfig.GetPassangersFromJson(locationName, stationName);					
		_collider = GetComponent<IsoBoxCollider>();
		_rendererFactory = GetComponent<PassangerRendererFactory>();
		_renderers = new Dictionary<PassangerData, PassangerRenderer>();
		
		// Shuffled once so that slots fill in random order; later renderers take the first free
		// slot.
		rendererPositions.Shuffle();
		foreach (var passanger in _passangers) {
			CreateRenderer(passanger);
		}					
		
		isoObject.OnVisibleChanged += OnVisibleChange;
	}
	
	void OnVisibleChange(IsoObject obj) {
		if (!isoObject.Visible) {
			RemoveArivedPassengers();
		}
	}
	
	public void RemoveArivedPassengers() {
		// Iterating over a copy is required because RemovePassanger removes from _passangers, and
		// removing from the live list during a foreach would throw.
		foreach (var passanger in _passangers.ToList()/*copy*/) {
			if (passanger.goalStation == stationName) {
				RemovePassanger(passanger);
			}
		}
	}		

	public void RemovePassanger(PassangerData passanger) {
		_passangers.Remove(passanger);
		RemoveRenderer(passanger);
	}

	void RemoveRenderer(PassangerData passanger) {
		// The dictionary indexer throws if the passenger has no renderer, so only passengers added
		// through Start or AddPassanger can be removed.
		var renderer = _renderers[passanger];
		_renderers.Remove(passanger);
		Destroy(renderer.gameObject);
	}

	public void AddPassanger(PassangerData passanger) {
		_passangers.Add(passanger);			
		CreateRenderer(passanger);
	}

	void CreateRenderer(PassangerData passanger) {
		GameObject renderer = _rendererFactory.GetRenderer(passanger.type);

		var behaviour = renderer.GetComponent<PassangerRenderer>();
		behaviour.ApplyData(passanger);
		behaviour.InitSkin();
		
		_renderers.Add(passanger, behaviour);
		
		// Takes the first slot that no renderer stands in, so rendererPositions needs one entry
		// per passenger.
		Transform position = rendererPositions.First(it => _renderers.Values.All(other => other.transform.parent != it));
		renderer.transform.parent = position;
		// Zeroes the local position and sets unit scale so the renderer sits at the slot's origin
		// whatever the slot's own transform is.
		renderer.transform.localRotation = new Quaternion();
		renderer.transform.localPosition = new Vector3();
		renderer.transform.localScale = Vector3.one;
		
		behaviour.Idle();
	}
	
	public List<T> GetPassangers<T>() {
		return _passangers.Where(it => it is T).Cast<T>().ToList();
	}
	
	public List<PassangerData> GetAllPassangers() {
		return _passangers.ToList();
	}
	
	public PassangerType GetPassangersType() {
		// Only the first passenger's type is reported, and an empty stop yields EMPTY.
		if (_passangers.Count > 0) {
			return _passangers[0].type; 
		}
		return PassangerType.EMPTY;
	}
	
	public bool ContainsNotArrivedPassangers() {
		return _passangers.Where(it => it.goalStation != stationName).ToArray().Length > 0;
	}
			
	public Vector3 TutorArrowPos {
		get { return new Vector3(_collider.bounds.center.x, _collider.bounds.center.y); }
	}
}
