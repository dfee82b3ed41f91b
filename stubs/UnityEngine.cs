// Stand-in for the Unity engine, a host not rebuilt here. No clock: coroutines and Destroy end at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static List<GameObject> scene = new();

    public static implicit operator bool(Object o) => o is not null && scene.Contains(o as GameObject ?? ((Component)o).gameObject);

    /// <summary>
    /// Position and rotation are ignored in this stub; Unity places the copy there.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        GameObject from = original as GameObject ?? (original as Component).gameObject;
        GameObject copy = new() { tag = from.tag };
        foreach (Component c in from.components.Skip(1))
        {
            copy.Add((Component)c.MemberwiseClone());
        }
        return copy as T ?? copy.transform as T;
    }

    /// <summary>
    /// Removes the object at once, ignoring t; Unity waits t seconds and destroys at the end of the
    /// frame.
    /// </summary>
    public static void Destroy(GameObject obj, float t = 0) => scene.Remove(obj);

    public static Object FindObjectOfType(Type type) => scene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

    // The host plays a frame.
    public static void Frame()
    {
        foreach (MonoBehaviour m in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled && !m.started).ToList())
        {
            m.started = true;
            m.Call("Start");
        }
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public List<Component> components = new();
    public Transform transform;

    public GameObject()
    {
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        c.Call("Awake");
        return c;
    }

    public void SetActive(bool value) => activeSelf = value;

    /// <summary>
    /// Inactive objects are found here and an undefined tag gives null; Unity skips inactive
    /// objects and throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    /// <summary>
    /// Runs the whole routine now, ignoring its yields; Unity spreads it over frames.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
        }
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

public struct Vector3;

public struct Quaternion
{
    public static Quaternion identity;
}

public struct Color
{
    public float r, g, b;
    public static Color yellow = new() { r = 1, g = 1 };
}

public class GUIStyleState
{
    public Color textColor;
}

public class GUIStyle
{
    public GUIStyleState normal = new();
}

public class Rigidbody : Component
{
    public bool useGravity, isKinematic;
}

public class Collider : Behaviour;

public class BoxCollider : Collider;

public class AudioSource : Behaviour
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class WaitForSeconds
{
    public WaitForSeconds(float seconds)
    {
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
    public RequireComponent(Type type)
    {
    }
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}
