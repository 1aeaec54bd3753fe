/*
 * Lazy lookup of the scene's single T. The first Instance read searches all loaded objects of type
 * T and caches the first one found, logging an error if more exist. Awake destroys any object that
 * is not the cached instance.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance = null;

    private static object key = new object();

    public static T Instance {
        get {
            if (_instance == null) {
                lock (key) {
                    if (_instance == null) {
                        // If none is loaded, Instance returns null and the next read searches
                        // again.
                        T[] managers = FindObjectsOfType<T>();

                        if (managers != null && managers.Length > 0) {

                            _instance = managers[0];

                            if (managers.Length > 1) {
                                Debug.LogError("More than one instance of " + typeof(T).Name + "exists");
                            }

                        }
                    }
                }
            }

            return _instance;
        }
    }

    protected virtual void Awake() {

        if (Singleton<T>.Instance != this) {

            // Unity destroys the object at the end of the frame, so a subclass's Awake still runs
            // on after this call.
            Destroy(gameObject);

            Debug.LogError("Several singletons of class " + typeof(T).Name);

        }

    }
}
