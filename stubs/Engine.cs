// Plain stand-in for the Unity engine, not the engine: the objects and components that src/ calls,
// with the frame loop, timers, scene loading and message sending. No renderer, gravity or collision detection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new();
    static List<(float due, Action act)> timers = new();
    static float time;

    public static void After(float delay, Action act) => timers.Add((time + delay, act));

    // One frame: Start once, FixedUpdate, Update; then the timers due, then a scene load asked for.
    public static void Frame()
    {
        var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (var b in live.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        live.ForEach(b => b.Call("FixedUpdate"));
        live.ForEach(b => b.Call("Update"));
        Input.up.Clear();
        time += Time.deltaTime;
        var due = timers.FindAll(t => t.due <= time);
        timers.RemoveAll(due.Contains);
        due.ForEach(t => t.act());
        if (SceneManager.next == null) return;
        objects.Clear();
        timers.Clear();
        SceneManager.activeScene = SceneManager.next;
        SceneManager.next = null;
        SceneManager.builders[SceneManager.activeScene]();
    }
}

public class GameObject
{
    public string name, tag;
    public bool activeSelf = true;
    public List<Component> components = new();
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public void SendMessage(string method, object value) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(method, value));
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    // An active copy with copies of the original's components.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        return copy;
    }

    public static void Destroy(GameObject obj, float t) => Engine.After(t, () => Engine.objects.Remove(obj));
}

public class MonoBehaviour : Component
{
    internal bool started;

    // Script methods are found by name, private ones too.
    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    public void Invoke(string method, float time) => Engine.After(time, () => Call(method));
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;

    // Translation only: a child sits at its parent's position plus its own offset.
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void Translate(Vector3 translation, Space relativeTo) => position += translation;
    public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
}

// Mass 1: a force acts for one step.
public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class Collider : Component { }
public class Collision { public GameObject gameObject; }
public class TextMesh : Component { public string text; }

public class SpriteRenderer : Component { public Color color = Color.white; public bool enabled = true; }
