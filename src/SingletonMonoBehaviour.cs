using UnityEngine;

/// <summary>
/// A behaviour with one instance: the one in the scene, else a new GameObject holding it.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
                _instance = (T)FindObjectOfType(typeof(T));
            if (_instance == null)
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }
}
