/*
 * Serializable pairing of a fuel gun type with its color. ForecastleController uses the type as
 * the required gun and the color to tint its cover.
 */
using System;
using Engine.Abstract;
using UnityEngine;
using Flunity.Utils;

[Serializable]
public class FuelGunData
{
	public Color color;
	public FuelGunType type;
}
