// Stand-in for Farland Skies' Borodar.FarlandSkies.Core.Helpers.Singleton<T>: Instance is the existing
// instance in the scene, or a new GameObject carrying T.
using UnityEngine;

namespace Borodar.FarlandSkies.Core.Helpers
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = Object.FindObjectOfType(typeof(T)) as T;
					if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return _instance;
			}
		}
	}
}
