// A stand-in for the Unity engine, which can't run here: only what src/Assets and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public override string ToString() => $"({x:0.0}, {y:0.0})";
}

public struct Quaternion { }

public class Object
{
    // The copy gets its own Transform and copies of the other components.
    public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
    {
        // The copy keeps the original's name, unlike Unity, which appends "(Clone)"; the rotation
        // argument is ignored.
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        // Components are shallow copies, so their references to the original's components still
        // point there, whereas Unity redirects references within the copied object to the copy's
        // own.
        foreach (var c in original.components.Skip(1)) copy.Add((Component)c.MemberwiseClone());
        return copy;
    }

    public static void Destroy(Object o) => Engine.doomed.Add(o);
    public static T[] FindObjectsOfType<T>() => Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    /// <summary>
    /// A new object's tag is null here, unlike Unity, where it starts as "Untagged".
    /// </summary>
    public string name, tag;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab) Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => Add(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal T Add<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector2 position;
    public Quaternion rotation;
}

public class MonoBehaviour : Component
{
    internal bool started;
    public static void print(object message) => Console.WriteLine(message);
    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.calls.Add((this, methodName, Engine.time + time, repeatRate));

    internal void Send(string methodName, params object[] args) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public bool isKinematic;
    public float mass = 1, gravityScale = 1;
    public Vector2 position { get => transform.position; set => transform.position = value; }

    public void AddForce(Vector2 force) { velocity.x += force.x / mass * Engine.dt; velocity.y += force.y / mass * Engine.dt; }
}

public class Collider2D : Component { public bool isTrigger; public Vector2 size = new(1, 1); }
public class BoxCollider2D : Collider2D { }
public class Collision2D { public Transform transform; }

public class Animator : Component { public void SetTrigger(string name) => Console.WriteLine("animation: " + name); }
public class AudioClip { }
public class AudioSource : Component { public void Play() => Console.WriteLine("sound: " + gameObject.name); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Random
{
    public static System.Random source = new();
    /// <summary>
    /// NextDouble never reaches 1, unlike Unity's Random.value, which can return 1.
    /// </summary>
    public static float value => (float)source.NextDouble();
}

// "Horizontal" is the left and right keys, "Jump" is space.
public static class Input
{
    /// <summary>
    /// The axis name is ignored and the value jumps straight to -1, 0 or 1, unlike Unity, which
    /// eases keyboard axes between them.
    /// </summary>
    public static float GetAxis(string axisName) => (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0);
    /// <summary>
    /// The button name is ignored: every button is the space key here.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => GetKey("space") && !Engine.last.Contains("space");
    public static bool GetKey(string name) => Engine.keys.Contains(name);
}

public static class Application { public static void LoadLevel(string name) => Engine.loading = name; }

// The engine's own part, which the host and the tests call.
public static class Engine
{
    public const float dt = 0.02f;
    public static int frame;
    public static double time => frame * 0.02;
    public static Dictionary<string, Action> Scenes = new();
    internal static List<GameObject> objects = new();
    internal static List<Object> doomed = new();
    internal static List<(MonoBehaviour m, string name, double due, float rate)> calls = new();
    internal static HashSet<string> keys = new(), last = keys;
    internal static string loading;
    static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();

    public static void Load(string name)
    {
        objects.Clear();
        calls.Clear();
        Scenes[name]();
    }

    // One frame with these keys held.
    public static void Frame(params string[] held)
    {
        frame++;
        (last, keys) = (keys, new HashSet<string>(held));
        foreach (var m in Object.FindObjectsOfType<MonoBehaviour>().Where(m => !m.started))
        {
            m.started = true;
            m.Send("Start");
        }
        Physics();
        foreach (var m in Object.FindObjectsOfType<MonoBehaviour>()) m.Send("Update");
        foreach (var c in calls.Where(c => c.due <= time + 1e-4).ToList())
        {
            calls.Remove(c);
            if (!Object.FindObjectsOfType<MonoBehaviour>().Contains(c.m)) continue;
            if (c.rate > 0) calls.Add((c.m, c.name, c.due + c.rate, c.rate));
            c.m.Send(c.name);
        }
        foreach (var o in doomed)
            if (o is Component k) k.gameObject.components.Remove(k);
            else objects.Remove((GameObject)o);
        doomed.Clear();
        if (loading != null) Load(loading);
        loading = null;
    }

    static void Physics()
    {
        foreach (var b in Object.FindObjectsOfType<Rigidbody2D>())
        {
            if (!b.isKinematic) b.velocity.y -= 9.81f * b.gravityScale * dt;
            b.transform.position.x += b.velocity.x * dt;
            b.transform.position.y += b.velocity.y * dt;
        }
        var boxes = Object.FindObjectsOfType<BoxCollider2D>();
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        foreach (var (a, c) in boxes.SelectMany((a, i) => boxes.Skip(i + 1).Select(c => (a, c))))
        {
            Vector2 p = a.transform.position, q = c.transform.position;
            float ox = (a.size.x + c.size.x) / 2 - Math.Abs(q.x - p.x), oy = (a.size.y + c.size.y) / 2 - Math.Abs(q.y - p.y);
            if (ox <= 0 || oy <= 0) continue;
            now.Add((a, c));
            bool trigger = a.isTrigger || c.isTrigger;
            // The lighter body that isn't kinematic moves out along the shallower axis and loses its velocity on it.
            var b = trigger ? null : new[] { a, c }.Select(x => x.GetComponent<Rigidbody2D>()).Where(r => r != null && !r.isKinematic).OrderBy(r => r.mass).FirstOrDefault();
            int away = b?.gameObject == a.gameObject ? -1 : 1;
            if (b != null && ox < oy) (b.transform.position.x, b.velocity.x) = (b.transform.position.x + away * Math.Sign(q.x - p.x) * ox, 0);
            else if (b != null) (b.transform.position.y, b.velocity.y) = (b.transform.position.y + away * Math.Sign(q.y - p.y) * oy, 0);
            if (contacts.Contains((a, c))) continue;
            foreach (var (self, other) in new[] { (a, c), (c, a) })
                foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    m.Send(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { transform = other.transform });
        }
        contacts = now;
    }
}
