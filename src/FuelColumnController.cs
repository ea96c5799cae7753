/*
 * Fuel pump display. Awake picks a random whole target amount. ConsumeFuel counts the shown amount
 * up from zero to that target over consumeDuration seconds, with looping sounds, and then raises
 * onBecomeEmpty. "Empty" here means the count has reached the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Engine.Abstract;
using UnityEngine;
using Flunity.Utils;
using UnityEngine.UI;

public class FuelColumnController : MonoBehaviour
{
	public Text amountText;

	private float _fuelConsumtionPerSecond;
	public float consumeDuration = 1f;
	private float _fuelAmount;
	private float _currentFuelAmount;
	private int MAX_FUEL_AMOUNT = 100;
	private int MIN_FUEL_AMOUNT = 40;

	public event Action onBecomeEmpty;

	private void Awake()
	{
		_fuelAmount = RandomUtil.RandomFloat(this.MIN_FUEL_AMOUNT, this.MAX_FUEL_AMOUNT);
		// The random amount is rounded up to a whole number, for example 57.3 becomes 58.
		_fuelAmount = Mathf.Ceil(_fuelAmount);
		_currentFuelAmount = 0;
		// The rate makes the count take consumeDuration seconds whatever the amount; for example
		// 58 / 1 gives 58 per second. consumeDuration is read only here, so changing it after
		// Awake has no effect.
		_fuelConsumtionPerSecond = _fuelAmount / this.consumeDuration;
		UpdateView();
	}

	public void ConsumeFuel()
	{
		GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.fuel_display_tick, true);
		GameController.Instance.sfxController.PlaySound(GameController.Instance.sfxConfig.fuel_go, true);
		StartCoroutine(StartConsumeFuelCour());
	}

	private IEnumerator StartConsumeFuelCour()
	{
		while (_currentFuelAmount < _fuelAmount)
		{
			float fuelConsumed = Time.deltaTime * _fuelConsumtionPerSecond;
			_currentFuelAmount += fuelConsumed;
			// Clamped so the final frame shows exactly the target.
			if (_currentFuelAmount >= _fuelAmount)
			{
				_currentFuelAmount = _fuelAmount;
			}
			UpdateView();
			yield return false;
		}
		GameController.Instance.sfxController.StopSound(GameController.Instance.sfxConfig.fuel_display_tick);
		GameController.Instance.sfxController.StopSound(GameController.Instance.sfxConfig.fuel_go);
		EventUtil.Dispatch(onBecomeEmpty);
	}

	private void UpdateView()
	{
		// Pads to three integer digits and two decimals, for example 58 shows as "058.00".
		amountText.text = _currentFuelAmount.ToString("000.00");
	}

	public bool IsEmpty()
	{
		return _currentFuelAmount >= _fuelAmount;
	}
}
