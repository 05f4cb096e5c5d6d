// Stand-in for the Unity engine, which is the host and is not rebuilt: only the members the scripts call,
// with a plain frame loop (messages by name, coroutines, scene loads) for the example host to drive.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;

    public static void Destroy(Object obj) {
        // Unlike Unity, which completes a Destroy only after the current Update loop, this stub
        // marks the object destroyed and drops it from the scene at once; a component passed in is
        // left untouched here, while Unity would remove it.
        if (obj is GameObject g) { g.destroyed = true; Engine.objects.Remove(g); }
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
        var o = original as GameObject;
        var g = new GameObject(o.name) { tag = o.tag };
        foreach (var c in o.components.Skip(1)) g.Add((Component)c.MemberwiseClone());
        g.transform.position = position;
        g.transform.rotation = rotation;
        g.SendMessage("Awake");
        return g as T;
    }

    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
}

public class GameObject : Object {
    public string tag = "Untagged";
    public bool activeSelf = true, kept, destroyed;
    public Transform transform;
    public List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;

    public void SendMessage(string methodName, object value = null) {
        foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Send(methodName, value);
    }

    public static GameObject Find(string name) => Engine.objects.Find(g => g.activeSelf && g.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

    internal void Send(string m, object value) {
        var method = GetType().GetMethod(m);
        // GetMethod without binding flags finds only public methods, so a private handler is never
        // called here, whereas Unity's SendMessage also reaches private ones.
        try { method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }); }
        catch (TargetInvocationException e) { Console.Error.WriteLine($"{GetType().Name}.{m}: {e.InnerException.Message}"); }
    }
}

/// <summary>A child moves with its parent.</summary>
public class Transform : Component {
    public Transform parent;
    public Quaternion rotation;
    Vector3 at;

    public Vector3 position {
        get => at;
        set {
            var moved = value - at;
            at = value;
            foreach (var g in Engine.objects) if (g.transform.parent == this) g.transform.position += moved;
        }
    }

    public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
}

public class WaitForSeconds {
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time {
    public static float deltaTime = 1f / 60, fixedDeltaTime = 0.02f, time;
}

public static class Application {
    public static int loadedLevel;

    public static void LoadLevel(string name) => LoadLevel(Engine.levels.IndexOf(name));

    public static void LoadLevel(int index) {
        if (index < 0 || index >= Engine.levels.Count) Console.Error.WriteLine($"Level {index} is not in the build list");
        else Engine.pending = index;
    }

    public static void OpenURL(string url) => Console.WriteLine("open " + url);
}

/// <summary>The scene and its frames: the host sets the build list and what builds a level.</summary>
public static class Engine {
    public static List<GameObject> objects = new();
    public static List<string> levels = new();
    public static Action<string> build;
    internal static int pending = -1;
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();

    public static void Load(int level) {
        foreach (var g in objects.ToArray()) if (!g.kept) Object.Destroy(g);
        Application.loadedLevel = level;
        int kept = objects.Count;
        build(levels[level]);
        foreach (var g in objects.Skip(kept).ToArray()) g.SendMessage("Awake");
    }

    internal static void Run(MonoBehaviour owner, IEnumerator routine) {
        if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void Frame() {
        Time.time += Time.deltaTime;
        var live = objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        foreach (var b in live) if (!b.started && !b.gameObject.destroyed) { b.started = true; b.Send("Start", null); }
        foreach (var b in live) if (b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed) b.Send("Update", null);
        foreach (var r in routines.ToArray()) {
            if (r.owner.gameObject.destroyed) routines.Remove(r);
            else if (Time.time >= r.at) {
                routines.Remove(r);
                try { Run(r.owner, r.routine); }
                catch (Exception e) { Console.Error.WriteLine($"{r.owner.GetType().Name}: {e.Message}"); }
            }
        }
        if (pending >= 0) { Load(pending); pending = -1; }
    }
}
