/*
 * Spawns count clouds from random prefabs under this object and gives each a straight path along
 * y, at one random x, across the bounds collider's rect.
 */
using UnityEngine;
using System.Collections.Generic;
using IsoTools;
using Flunity.Utils;

public class CloudsSpawner : MonoBehaviour
{
    List<LocationCloud> clouds = new List<LocationCloud>();
    public IsoBoxCollider bounds;
    public int count;

    public List<GameObject> cloudPrefs;

	private void Start ()
    {
        for(int i = 0; i < count; ++i)
        {
            GameObject prefab = cloudPrefs[RandomUtil.RandomInt(0, cloudPrefs.Count - 1)];
            GameObject cloudObj = (GameObject)Instantiate(prefab, this.transform, false);

            clouds.Add(cloudObj.GetComponent<LocationCloud>());
        }

        // The corner is object position plus offset minus half the size: position (10, 10), zero
        // offset and size (20, 20) give x from 0 to 20. Each cloud then starts 50 below yMin and
        // finishes 30 below yMax.
        Rect spawnRect = new Rect(bounds.GetComponent<IsoObject>().position + bounds.offset - (bounds.size * 0.5f), bounds.size);

        foreach (LocationCloud cloud in clouds)
        {
            float rndX = RandomUtil.RandomFloat(spawnRect.xMin, spawnRect.xMax) - 40;
            cloud.start = new Vector3(rndX, spawnRect.yMin - 40 - 10, 40);
            cloud.finish = new Vector3(rndX, spawnRect.yMax - 40 + 10, 40);
            cloud.Init();
        }
	}
}
