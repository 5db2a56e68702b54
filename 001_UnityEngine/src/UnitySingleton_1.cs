/*
 * Lazy per-type singleton. The first access looks for an existing component of type T. If none
 * exists, it creates a GameObject named after T and adds one, which later accesses return.
 */
using UnityEngine;

public class UnitySingleton_1<T> : MonoBehaviour where T : Component
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (UnitySingleton_1<T>._instance == null)
			{
				UnitySingleton_1<T>._instance = (T)((object)UnityEngine.Object.FindObjectOfType(typeof(T)));
				if (UnitySingleton_1<T>._instance == null)
				{
					GameObject gameObject = new GameObject(typeof(T).Name);
					UnitySingleton_1<T>._instance = gameObject.AddComponent<T>();
				}
			}
			return UnitySingleton_1<T>._instance;
		}
	}
}
