/*
 * Gives a component cached access to the IsoObject that Unity requires on the same GameObject.
 */
using IsoTools;
using UnityEngine;

namespace Engine.Abstract {
	[RequireComponent(typeof(IsoObject))]
	public class MapIsoObject : MonoBehaviour 
	{
		IsoObject _isoObject;
		public IsoObject isoObject
		{
			get
			{
				// Looked up lazily on first read, then reused; the setter can override the cached
				// value.
				if(_isoObject == null)
					_isoObject = GetComponent<IsoObject>();
				return _isoObject;
			}
				set { _isoObject = value; }
		}
	}
}
