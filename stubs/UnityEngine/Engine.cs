// A plain stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public class Object
{
    public static void Destroy(GameObject obj) => obj.destroyed = true;

    public static T FindObjectOfType<T>() =>
        GameObject.Live().SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    /// <summary>
    /// The rotation argument is ignored and the tag is not copied, unlike Unity, which gives the
    /// clone that rotation and the original's tag.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject();
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        return copy;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public string tag;
    public bool activeSelf = true;
    internal bool destroyed;

    public GameObject()
    {
        AddComponent<Transform>();
        scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Insert(component is Transform ? 0 : components.Count, component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Live().FirstOrDefault(o => o.tag == tag);

    internal static List<GameObject> Live() => scene.Where(o => o.activeSelf && !o.destroyed).ToList();
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, Instance | Public | NonPublic)?.Invoke(this, DoNotWrapExceptions, null, args, null);
}

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation;
}

public class RectTransform : Transform { }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
}

public class Collider2D : Component
{
    public Vector2 offset;
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D { public Vector2 size; }

public class Collision2D { }

public struct Quaternion { }

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public record struct Color(float r, float g, float b, float a);

public enum KeyCode { Space }

public static class Input
{
    public static HashSet<KeyCode> held = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
}

public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }

public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

public static class Time { public static float deltaTime; }

public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

public static class Engine
{
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var live = GameObject.Live().SelectMany(o => o.components).ToList();
        var scripts = live.OfType<MonoBehaviour>().ToList();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            script.Send("Start");
        }

        foreach (var body in live.OfType<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * deltaTime;
        }

        // Each ordered pair of boxes that comes to overlap tells the first box's scripts, once.
        var boxes = live.OfType<BoxCollider2D>().ToList();
        // Overlapping boxes report contacts even when neither object has a Rigidbody2D, unlike
        // Unity, which needs one on at least one of them.
        var now = boxes.SelectMany(a => boxes.Where(b => b.gameObject != a.gameObject && Overlap(a, b)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
        {
            foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
            {
                if (a.isTrigger || b.isTrigger) script.Send("OnTriggerEnter2D", b);
                else script.Send("OnCollisionEnter2D", new Collision2D());
            }
        }
        touching = now;

        foreach (var script in scripts)
        {
            script.Send("Update");
        }
        GameObject.scene.RemoveAll(o => o.destroyed);
    }

    static bool Overlap(BoxCollider2D a, BoxCollider2D b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x + a.offset.x - q.x - b.offset.x) * 2 < a.size.x + b.size.x
            && Math.Abs(p.y + a.offset.y - q.y - b.offset.y) * 2 < a.size.y + b.size.y;
    }
}
