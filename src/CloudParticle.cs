/*
 * Drifts a UI element around an ellipse centred on its starting anchored position, with radii from
 * fluctuationRange, a random start phase and a random direction.
 */
using UnityEngine;
using System;
using Flunity.Utils;

public class CloudParticle : MonoBehaviour
{
	private float _phase = RandomUtil.RandomFloat(0, (float)Math.PI);
	private float _phaseSpeed = 0.004f;
	private Vector2 _initialPosition;
	private RectTransform _spriteTransform;

	public Vector2 fluctuationRange;

	void Awake()
	{
		_spriteTransform = GetComponent<RectTransform>();
		_initialPosition = _spriteTransform.anchoredPosition;
		if(RandomUtil.RandomBool())
			_phaseSpeed = -_phaseSpeed; 
		Update();
	}

    void Update()
    {
		_phase += _phaseSpeed;
		// Phase counts whole turns; at 0.004 per frame one turn takes 250 frames.
		if(_phase > 1f) _phase -= 1f;
		float x = (float)(_initialPosition.x + fluctuationRange.x*Math.Cos(Math.PI*2*_phase));
		float y = (float)(_initialPosition.y + fluctuationRange.y*Math.Sin(Math.PI*2*_phase));
		_spriteTransform.anchoredPosition = new Vector3(x, y);
	}
}
