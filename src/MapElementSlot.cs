/*
 * A slot shows or hides its sprite by turning the SpriteRenderer on or off. Its random roll shows
 * it with the given chance, and a required slot is always shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Flunity.Utils;

[RequireComponent(typeof(SpriteRenderer))]
[ExecuteInEditMode]
public class MapElementSlot : MonoBehaviour {

	public bool required;
	[Range(0,1)]
	public float chance = 1f;

	public List<MapElementSlot> exlude;
	public List<MapElementSlot> depens;
	public MapElementSlot depensOn;

	private SpriteRenderer _renderer;

	void OnEnable(){
		_renderer = GetComponent<SpriteRenderer> ();
	}

	[ContextMenu("Randomize")]
	public void Randomize(){
		var random = RandomUtil.RandomFloat (0, 1);
		// With chance 0.3 the slot shows when the roll is at least 0.7; with chance 1 the
		// threshold is 0.
		isShowed = required || random >= 1 - chance;
	}

	public bool isShowed{
		get{
			// This relies on OnEnable having cached the renderer first.
			return _renderer.enabled;
		}
		set{
			_renderer.enabled = value;
		}
	}
}
