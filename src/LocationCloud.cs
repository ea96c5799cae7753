using UnityEngine;
using IsoTools;
using Flunity.Utils;

/// <summary>
/// A cloud over the map, made by CloudsSpawner: it drifts from start to finish at speed iso units
/// a second and comes in at start again once it has passed finish. Init puts it at a random point
/// of its way, so the clouds are spread over the map from the beginning.
/// </summary>
[RequireComponent(typeof(IsoObject))]
public class LocationCloud : MonoBehaviour
{
	public Vector3 start;
	public Vector3 finish;
	public float speed = 1f;

	private IsoObject _isoObject;
	private bool _inited;

	public void Init()
	{
		_isoObject = GetComponent<IsoObject>();
		_isoObject.position = start + (finish - start) * RandomUtil.RandomFloat(0, 1);
		_inited = true;
	}

	void Update()
	{
		if (!_inited)
			return;

		Vector3 way = finish - _isoObject.position;
		float step = speed * Time.deltaTime;
		_isoObject.position = way.magnitude > step ? _isoObject.position + way.normalized * step : start;
	}
}
