// Stand-in for the Unity engine (UnityEngine): the scene's objects, components, transforms and
// the MonoBehaviour lifecycle, with only the members that src/ calls. Engine runs the frames that
// Unity's player loop would run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    internal virtual bool dead => destroyed;

    // The prefab placeholders hold nothing but their name, so the copy holds the same.
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name + "(Clone)");
        copy.transform.SetParent(parent);
        return copy;
    }

    /// <summary>
    /// Destroys at once and sends only OnDestroy, unlike Unity, which waits until the end of the
    /// frame and first calls OnDisable on active, enabled scripts.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        for (int i = obj.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(obj.transform.GetChild(i).gameObject);
        }
        foreach (MonoBehaviour m in obj.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToArray())
        {
            m.Send("OnDestroy");
        }
        obj.destroyed = true;
        obj.transform.parent?.children.Remove(obj.transform);
        Engine.objects.Remove(obj);
    }

    // As in Unity, a destroyed object equals null.
    public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);

    public override bool Equals(object other) => base.Equals(other);

    public override int GetHashCode() => base.GetHashCode();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    internal override bool dead => gameObject.destroyed;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    /// <summary>
    /// A plain field here: changing it sends no OnEnable or OnDisable, unlike Unity's enabled
    /// property on an active object.
    /// </summary>
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    private static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    internal bool awoken;
    internal bool started;

    public static void print(object message) => Console.WriteLine(message);

    internal void Send(string method, object arg = null)
    {
        (Type, string) key = (GetType(), method);
        if (!methods.TryGetValue(key, out MethodInfo info))
        {
            methods[key] = info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { arg }, null);
    }

    internal void Activate(bool on)
    {
        if (on && !awoken)
        {
            awoken = true;
            Send("Awake");
        }
        if (enabled)
        {
            Send(on ? "OnEnable" : "OnDisable");
        }
    }
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public string tag = "Untagged";

    public GameObject(string name) : this(name, true)
    {
    }

    // A template loaded from Resources is not in the scene.
    internal GameObject(string name, bool inScene)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        if (inScene)
        {
            Engine.objects.Add(this);
        }
    }

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (activeSelf == value)
        {
            return;
        }
        bool was = activeInHierarchy;
        activeSelf = value;
        if (was != activeInHierarchy)
        {
            Activate(value);
        }
    }

    private void Activate(bool on)
    {
        foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
        {
            m.Activate(on);
        }
        foreach (Transform child in transform.children.ToArray())
        {
            if (child.gameObject.activeSelf)
            {
                child.gameObject.Activate(on);
            }
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        if (activeInHierarchy)
        {
            (c as MonoBehaviour)?.Activate(true);
        }
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Any tag is accepted, so one not defined in the project gives null here, unlike Unity, which
    /// throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);

    // How the host delivers OnMouseDown, OnMouseUpAsButton and OnTriggerEnter2D.
    public void SendMessage(string methodName, object value = null)
    {
        // When no script has the method nothing happens here, while Unity's SendMessage by default
        // logs an error.
        foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
        {
            m.Send(methodName, value);
        }
    }
}

public class Transform : Component
{
    internal List<Transform> children = new List<Transform>();

    public Transform parent { get; private set; }

    public Vector3 localPosition { get; set; }

    public Quaternion localRotation { get; set; } = new Quaternion(0, 0, 0, 1);

    public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
        set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
    }

    public Quaternion rotation
    {
        get { return parent == null ? localRotation : parent.rotation * localRotation; }
        set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }

    public Vector3 eulerAngles
    {
        get { return rotation.eulerAngles; }
        set { rotation = Quaternion.Euler(value); }
    }

    public Vector3 localEulerAngles
    {
        get { return localRotation.eulerAngles; }
        set { localRotation = Quaternion.Euler(value); }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// Matches only the name of a direct child; Unity's Find also takes a path such as a/b.
    /// </summary>
    public Transform Find(string n) => children.Find(c => c.gameObject.name == n);

    // Keeps the world position and rotation, as Unity's SetParent does by default.
    public void SetParent(Transform p)
    {
        Vector3 pos = position;
        Quaternion rot = rotation;
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
        position = pos;
        rotation = rot;
    }

    public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
}

// The player loop: what Unity runs each frame, and the scene it runs on.
public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Each(m =>
        {
            if (!m.started)
            {
                m.started = true;
                m.Send("Start");
            }
        });
        Each(m => { if (m.started) m.Send("Update"); });
        Each(m => { if (m.started) m.Send("LateUpdate"); });
    }

    public static void Clear()
    {
        foreach (GameObject go in objects.ToArray())
        {
            if (!go.destroyed && go.transform.parent == null)
            {
                Object.Destroy(go);
            }
        }
    }

    private static void Each(Action<MonoBehaviour> step)
    {
        foreach (GameObject go in objects.ToArray())
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (m.enabled && !go.destroyed && go.activeInHierarchy)
                {
                    step(m);
                }
            }
        }
    }
}
