/*
 * Rolls every child slot in a fixed order of passes, then lets each child renderer pick a sprite.
 * Free slots roll first. The slots they depend on are then forced on, and the slots they exclude
 * are forced off.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class MapElementSlotRandomizer : MonoBehaviour {

	private MapElementSlot[] _slots;
	private MapElementSlotRenderer[] _renderers;

	void OnEnable(){
		_slots = GetComponentsInChildren<MapElementSlot> ();
		_renderers = GetComponentsInChildren<MapElementSlotRenderer> ();
	}

	[ContextMenu("Randomize")]
	private void Randomize(){
		var excluded = new List<MapElementSlot> ();
		var depended = new List<MapElementSlot> ();
		var needDepends = new List<MapElementSlot> ();

		foreach (var slot in _slots) {
			if(slot.depensOn != null){
				// Slots that hang on another slot wait until that slot's final state is known.
				needDepends.Add(slot);
				continue;
			}
			// A slot that an earlier shown slot excluded or depended on is not rolled here; the
			// passes below set its state.
			if(excluded.Contains(slot) || depended.Contains(slot)){
				continue;
			}
			slot.Randomize();
			if(slot.isShowed){
				excluded.AddRange(slot.exlude);
				depended.AddRange(slot.depens);
			}
		}

		foreach (var slot in depended) {
			slot.isShowed = true;
		}
		// This pass runs after the depended pass, so a slot that is on both lists ends up hidden.
		foreach (var slot in excluded) {
			slot.isShowed = false;
		}

		foreach (var slot in needDepends) {
			if(!slot.depensOn.isShowed){
				slot.isShowed = false;
				continue;
			}
			slot.Randomize();
		}

		// Sprites are picked last, after visibility has been settled.
		foreach (var renderer in _renderers) {
			renderer.Randomize();
		}
	}
}
