using UnityEngine;

/// <summary>
/// Base of a component that lives once: Instance returns the live T, else makes a GameObject named
/// after T that holds a new T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    private static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
