/*
 * Generic lazy singleton for components: on first access it finds an existing T in the scene or
 * creates one on a persistent GameObject, then calls Init once.
 */
using UnityEngine;

namespace Engine.Abstract {
	//普通单例，单个脚本用
	public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> 
	{
		static T _instance;
		
		public static T Instance {
			get {
				CreateInstance();
				return _instance;
			}
		}

		public static void CreateInstance()
		{
			// ReferenceEquals checks for a true null reference and bypasses Unity's overloaded
			// equality.
			if( object.ReferenceEquals( _instance, null ) ) {
				
				_instance = FindObjectOfType(typeof(T)) as T;
				
				if( object.ReferenceEquals( _instance, null ) ) {
					Debug.Log("No instance of " + typeof(T).ToString() + ", a temporary one is created.");

					_instance = new GameObject("_" + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    
					DontDestroyOnLoad (_instance);
					
					if( object.ReferenceEquals( _instance, null ) ) {
						Debug.LogError("Problem during the creation of " + typeof(T).ToString());
					}
				}
				
				_instance.Init();
			}
		}

		public virtual void Init()
		{
		}

		void OnApplicationQuit()
		{
			// Clears the static reference on quit, so a later access looks the instance up again.
			_instance = null;
		}
	}
}
