using UnityEngine;

/// <summary>
/// The one instance of T in the scene, found there or else created on a new GameObject, and
/// kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectOfType<T> ();
				if (!instance)
				{
					instance = new GameObject (typeof (T).Name).AddComponent<T> ();
				}
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}
}
