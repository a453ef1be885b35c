using UnityEngine;

/// <summary>
/// The one T of the game, made on first use on a GameObject of its own that is kept through scene
/// loads, so that every scene reads the same instance.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				GameObject singleton = new GameObject("(singleton) " + typeof(T));
				instance = singleton.AddComponent<T>();
				DontDestroyOnLoad(singleton);
			}
			return instance;
		}
	}
}
