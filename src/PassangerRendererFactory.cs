/*
 * Maps each passenger type to a renderer prefab assigned in the inspector and hands out new
 * instances of it.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Passangers;

public class PassangerRendererFactory : MonoBehaviour {

	public Dictionary<PassangerType, GameObject> passangerRenderers;

	public GameObject pupilRendererPref;
	public GameObject workerRendererPref;
	public GameObject lumberjackRendererPref;

	public void Awake () {
		passangerRenderers = new Dictionary<PassangerType, GameObject> () {
			{ PassangerType.PUPIL, pupilRendererPref },
			{ PassangerType.WORKER, workerRendererPref },
			{ PassangerType.LUMBERJACK, lumberjackRendererPref },
		};
	}

	public GameObject GetRenderer(PassangerType passangerType){
		GameObject rendererPref = null;
		if (passangerRenderers.ContainsKey (passangerType)) {
			// Each call instantiates a fresh copy, and a type missing from the map returns null;
			// the map exists only after Awake.
			rendererPref = Instantiate (passangerRenderers [passangerType]);
		}
		return rendererPref;
	}
}
