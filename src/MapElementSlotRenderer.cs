/*
 * Picks a sprite by weight, where each entry's chance is its weight. The sprite goes onto the
 * SpriteRenderer on the same object.
 */
using System.Collections.Generic;
using UnityEngine;
using Flunity.Utils;

public class MapElementSlotRenderer : MonoBehaviour {

	public List<SlotContent> sprites;

	private SpriteRenderer _renderer;

	[ContextMenu("Randomize")]
	public void Randomize(){
		_renderer = GetComponent<SpriteRenderer> ();

		var count = 0f;
		foreach (var spriteData in sprites) {
			count += spriteData.chance;
		}

		// The roll is scaled to the sum of the weights, so the weights need not add up to 1.
		var random = RandomUtil.RandomFloat (0, count);
		Debug.Log (random);

		var max = count;

		// Walking from the last entry back to the first gives each one the range (max, min]. With
		// weights 0.2 and 0.5, entry 1 covers (0.2, 0.7] and entry 0 covers (0, 0.2]. A roll of
		// exactly 0 matches no range and leaves the sprite as it was.
		for (var i = sprites.Count - 1; i >= 0; i--) {
			var min = max;
			max -= sprites[i].chance;
			if(random > max && random <= min){
				_renderer.sprite = sprites[i].sprite;
			}
		}
	}
}

[System.Serializable]
public class SlotContent{
	[Range(0, 1)]
	public float chance;
	public Sprite sprite;
}
