using UnityEngine;

/// <summary>
/// The scene's T, else a new object named after T carrying a new T, kept across scene loads.
/// </summary>
public static class Singleton<T> where T : MonoBehaviour {
    static T _instance;

    public static T Instance {
        get {
            if (_instance == null) {
                _instance = Object.FindObjectOfType<T>();
                if (_instance == null) {
                    GameObject go = new GameObject(typeof(T).Name);
                    Object.DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
