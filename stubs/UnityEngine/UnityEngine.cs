// Stand-in for the Unity engine: only the members that the game's scripts, example/ and tests
// call. Nothing is rendered; Engine.RunFrame plays the player loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    string _name;
    public virtual string name { get { return _name; } set { _name = value; } }
    internal virtual bool destroyed { get; set; }

    static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
    // A destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public override bool Equals(object o) { return base.Equals(o); }
    public override int GetHashCode() { return base.GetHashCode(); }
    public override string ToString() { return name + " (" + GetType().FullName + ")"; }

    /// <summary>
    /// Destroys at once and casts to GameObject, so passing a component throws here. Unity defers
    /// destruction to the end of the frame and can remove a single component.
    /// </summary>
    public static void Destroy(Object o) { ((GameObject)o).Destroy(); }
    /// <summary>
    /// Does nothing here, whereas Unity keeps the object when a new scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object o) { }

    public static T Instantiate<T>(T original) where T : Object {
        GameObject go = original as GameObject;
        return go != null ? (T)(Object)go.Clone() : (T)original.MemberwiseClone();
    }

    public static Object FindObjectOfType(Type type) {
        return GameObject.scene.SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
    }
    public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
}

public class GameObject : Object {
    internal static readonly List<GameObject> scene = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    public Transform transform { get; private set; }

    public GameObject(string name) {
        this.name = name;
        scene.Add(this);
        transform = Add(new Transform());
    }

    T Add<T>(T component) where T : Component {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
    public T AddComponent<T>() where T : Component {
        T component = Add((T)Activator.CreateInstance(typeof(T)));
        component.Call("Awake");
        return component;
    }
    public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

    internal IEnumerable<GameObject> Tree() {
        return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
    }

    GameObject CloneInto(Dictionary<Object, Object> map) {
        GameObject copy = new GameObject(name);
        map[this] = copy;
        map[transform] = copy.transform;
        copy.transform.localPosition = transform.localPosition;
        copy.transform.localEulerAngles = transform.localEulerAngles;
        copy.transform.localScale = transform.localScale;
        foreach (Component component in components.Where(c => !(c is Transform)))
            map[component] = copy.Add((Component)Instantiate(component));
        foreach (Transform child in transform.children)
            child.gameObject.CloneInto(map).transform.SetParent(copy.transform);
        return copy;
    }

    // Fields that referred inside the original point at the clone's parts.
    internal GameObject Clone() {
        Dictionary<Object, Object> map = new Dictionary<Object, Object>();
        GameObject copy = CloneInto(map);
        copy.name = name + "(Clone)";
        foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList()) {
            for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    Object value = field.GetValue(component) as Object, target;
                    if (!ReferenceEquals(value, null) && map.TryGetValue(value, out target))
                        field.SetValue(component, target);
                }
            component.Call("Awake");
        }
        return copy;
    }

    internal void Destroy() {
        foreach (GameObject go in Tree().ToList()) {
            foreach (Component component in go.components)
                component.Call("OnDestroy");
            go.destroyed = true;
            scene.Remove(go);
        }
        transform.SetParent(null);
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    internal override bool destroyed { get { return gameObject.destroyed; } }
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

    internal void Call(string method) {
        MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info != null)
            info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

public class MonoBehaviour : Component {
    internal bool started;
}

public class Transform : Component {
    internal readonly List<Transform> children = new List<Transform>();
    public Transform parent { get; private set; }
    public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

    // No rotation or scale maths.
    public Vector3 position {
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }
    /// <summary>
    /// Adds the angles straight onto localEulerAngles with no wrapping. Unity rotates by a
    /// quaternion about the object's own axes and reads angles back within 0 to 360.
    /// </summary>
    public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }
    public void SetParent(Transform newParent) {
        if (parent != null)
            parent.children.Remove(this);
        parent = newParent;
        if (newParent != null)
            newParent.children.Add(this);
    }
}

public static class Engine {
    // One frame of the player loop: Start once before a component's first Update, then Update.
    public static void RunFrame(float deltaTime) {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        List<MonoBehaviour> live = GameObject.scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        // Unlike Unity, there is no enabled or active check: every live MonoBehaviour gets Start
        // and Update.
        foreach (MonoBehaviour behaviour in live.Where(b => !b.started)) {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in live.Where(b => b != null))
            behaviour.Call("Update");
    }

    // A new start of the game: every object leaves the scene and the clock goes back to 0.
    public static void Clear() {
        foreach (GameObject go in GameObject.scene.ToList())
            if (go != null)
                go.Destroy();
        Time.time = 0;
    }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
}

public static class Mathf {
    public static float PingPong(float t, float length) {
        t -= (float)Math.Floor(t / (length * 2)) * length * 2;
        return length - Math.Abs(t - length);
    }
}

public static class Time {
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
}

public class TextAsset : Object {
    public TextAsset(string text) { this.text = text; }
    public string text { get; private set; }
    public override string ToString() { return text; }
}

public static class Resources {
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    // Hands in a prefab: it and its children leave the scene.
    public static void Add(string path, GameObject prefab) {
        foreach (GameObject go in prefab.Tree())
            GameObject.scene.Remove(go);
        prefabs[path] = prefab;
    }
    public static Object Load(string path) {
        GameObject prefab;
        if (prefabs.TryGetValue(path, out prefab))
            return prefab;
        // Text assets are read from path plus .txt under a Resources folder beside the program,
        // whereas Unity loads them from the built game's assets.
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
        return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
    }
    public static T Load<T>(string path) where T : Object { return Load(path) as T; }
}

public enum SystemLanguage { Russian, English, German, Spanish, Portuguese, French, Italian, Unknown }
public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

public static class Application {
    public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
    // The current culture's language (LANG), one of the game's languages or Unknown.
    public static SystemLanguage systemLanguage {
        get {
            SystemLanguage language;
            return Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
        }
    }
}

public class Material : Object { }
public class Renderer : Component { public Material[] materials; }
public class Animator : Component { }

// The phone's speaker.
public class AudioSource : Component {
    public bool isPlaying { get; private set; }
    public void Play() { isPlaying = true; Console.WriteLine("sound: " + name + " plays"); }
    public void Stop() { isPlaying = false; }
}
}

namespace UnityEngine.UI {
public class Text : MonoBehaviour { public string text { get; set; } }
}
