/*
 * Gives component type T one shared instance: Instance returns the cache, else finds one in the
 * scene, else adds T to a new hidden unsaved GameObject. Awake caches the first object to wake.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    return (_instance = new GameObject { hideFlags = HideFlags.HideAndDontSave }.AddComponent<T>());
                }
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
        else
        {
        }
    }
}
