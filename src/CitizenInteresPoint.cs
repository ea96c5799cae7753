/*
 * Marks a pavement element as a citizen destination in a numbered zone and passes citizen arrivals
 * on to onCitizenEnter subscribers.
 */
using UnityEngine;
using System.Linq;
using Engine.Map;
using Flunity.Utils;
using System;

[RequireComponent(typeof(PavmentPathElement))]
[ExecuteInEditMode]
public class CitizenInteresPoint : MonoBehaviour {
	public int zoneIndex;
	PavmentPathElement _pavmentElement;
	PathNode _pathNode;
	
	public event Action<CitizenController> onCitizenEnter;
	
	void Init() {
		_pavmentElement = GetComponent<PavmentPathElement>();
		_pathNode = _pavmentElement.GetInternalNodes().FirstOrDefault();
		if (_pathNode == null) {
			_pathNode = _pavmentElement.nodes.First();
		}			
	}
	
	/// <summary>
	/// Resolved lazily on first read: the element's first internal node, otherwise its first node
	/// of any kind.
	/// </summary>
	public PathNode PathNode {
		get { if (_pathNode == null) {
			Init();
		}
			return _pathNode;
		}
	}
	
	public void OnCitizenEnter(CitizenController citizen) {
		EventUtil.Dispatch(onCitizenEnter, citizen);
	}
}
