// A plain stand-in for the Unity engine, not Unity itself: only the members that src/ and example/ call.
// Engine.Frame plays one frame in Unity's order: Start, physics, Update, then the frame's Destroy calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(GameObject obj) => obj.destroyed = true;

        public static T FindObjectOfType<T>() where T : Component =>
            GameObject.Live().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> components = new List<Component>();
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

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Live().FirstOrDefault(o => o.tag == tag);

        internal static List<GameObject> Live() => scene.Where(o => o.activeSelf && !o.destroyed).ToList();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Unity finds Start, Update and the messages by name, private or not.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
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

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D { }

    public struct Quaternion { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public enum KeyCode { Space }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Engine
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var live = GameObject.Live();
            var scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }

            foreach (var body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
                body.transform.position.x += body.velocity.x * deltaTime;
                body.transform.position.y += body.velocity.y * deltaTime;
            }

            // Each ordered pair that comes to overlap tells the first object's scripts once.
            var boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in boxes)
            {
                foreach (var b in boxes.Where(b => b.gameObject != a.gameObject && Overlap(a, b)))
                {
                    if (now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        {
                            if (a.isTrigger || b.isTrigger) script.Send("OnTriggerEnter2D", b);
                            else script.Send("OnCollisionEnter2D", new Collision2D());
                        }
                    }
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
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            GameObject.scene.Clear();
            active.name = name;
            scenes[name]();
        }
    }
}
