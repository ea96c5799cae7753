/*
 * Keeps a list of instances of one template object for reuse. The constructor creates the starting
 * instances and turns them off. A free object is one that is inactive in the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler
{
    private GameObject _pooledObject;
    private int _pooledAmount;
    private bool _willGrow;
    private List<GameObject> _pooledObjects;

    public ObjectPooler(GameObject pooledObject, int pooledAmount, bool willGrow = true)
    {
        _pooledObject = pooledObject;
        _pooledAmount = pooledAmount;
        _willGrow = willGrow;
        _pooledObjects = new List<GameObject>();

        for (var i = 0; i < pooledAmount; i++)
        {
            var obj = CreatePooledObjectInstance();
            // Each starting instance is turned off so that GetPooledObject sees it as free.
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first inactive instance but does not turn it on, so the caller must. It stays in
    /// the list and is free again once turned off. If none is free, a new instance is made when
    /// growing is allowed; otherwise the result is null.
    /// </summary>
    public GameObject GetPooledObject()
    {
        for (var i = 0; i < _pooledObjects.Count; i++)
        {
            if (!_pooledObjects[i].activeInHierarchy)
            {
                return _pooledObjects[i];
            }
        }

        if (_willGrow)
        {
            // A new instance is not turned off here, so it keeps the template's active state.
            return CreatePooledObjectInstance();
        }

        return null;
    }

    private GameObject CreatePooledObjectInstance()
    {
        var obj = Object.Instantiate(_pooledObject);
        _pooledObjects.Add(obj);
        return obj;
    }
}
