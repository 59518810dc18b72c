// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's scripts and
// its example host call, with the behaviour the scripts rely on. There is no screen or speaker:
// sounds, animations and logs print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // As in Unity, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj)
    {
        // Destroying a component does nothing here, and objects are removed at once; Unity removes
        // a destroyed component and delays all destruction to the end of the frame.
        if (!(obj is GameObject o) || o.destroyed) return;
        o.destroyed = true;
        Host.objects.Remove(o);
        o.transform.parent?.children.Remove(o.transform);
        foreach (var c in o.components)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b && b.started) Host.Send(b, "OnDestroy");
        }
        foreach (var t in o.transform.children.ToList()) Destroy(t.gameObject);
    }

    // Copies a GameObject with its components and children; references inside the copy point at the copy.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var map = new Dictionary<Object, Object>();
        var copy = Copy(original, map);
        foreach (var k in map.Values.OfType<Component>())
            foreach (var f in k.GetType().GetFields())
                if (f.GetValue(k) is Object v && map.TryGetValue(v, out var n)) f.SetValue(k, n);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    static GameObject Copy(GameObject o, Dictionary<Object, Object> map)
    {
        var c = new GameObject(o.name) { tag = o.tag };
        c.SetActive(o.activeSelf);
        c.transform.local = o.transform.local;
        map[o] = c;
        map[o.transform] = c.transform;
        foreach (var k in o.components)
        {
            var n = k.Clone();
            n.gameObject = c;
            c.components.Add(n);
            map[k] = n;
        }
        foreach (var t in o.transform.children) Copy(t.gameObject, map).transform.SetParent(c.transform, false);
        return c;
    }

    /// <summary>
    /// A component argument throws an invalid cast here, whereas Unity keeps that component's
    /// GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf { get; private set; } = true;
    internal bool kept;
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Host.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// No OnEnable or OnDisable is sent here, unlike in Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        var r = new Host.Routine { owner = this, body = routine };
        Host.routines.Add(r);
        Host.Step(r);
    }
}

// Only the turn about z is kept: the game is 2D.
public class Transform : Component
{
    internal Transform parent;
    internal readonly List<Transform> children = new List<Transform>();
    internal Vector3 local;
    public Quaternion rotation = Quaternion.identity;

    public Vector3 position
    {
        get => parent is null ? local : parent.position + local;
        set => local = parent is null ? value : value - parent.position;
    }

    public Vector3 eulerAngles => new Vector3(0, 0, (rotation.z % 360 + 360) % 360);

    public void SetParent(Transform p, bool worldPositionStays)
    {
        var world = position;
        parent = p;
        p.children.Add(this);
        if (worldPositionStays) position = world;
    }

    // Moves in the object's own frame.
    public void Translate(Vector3 v)
    {
        double a = rotation.z * Math.PI / 180;
        position += new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
    }
}

// What the host drives: the live objects, and one frame at a time.
public static class Host
{
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static bool stopped;
    internal static double time;
    static int frame;
    internal static readonly List<Routine> routines = new List<Routine>();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public double wake;
        public int frame;
    }

    // Takes an object and its children out of the scene, as a template for Instantiate.
    public static void Prefab(GameObject o)
    {
        objects.Remove(o);
        foreach (var t in o.transform.children) Prefab(t.gameObject);
    }

    /// <summary>
    /// No Awake, OnEnable or FixedUpdate is sent, and contacts are found after Update and the
    /// coroutines, whereas Unity runs its physics step before Update.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        frame++;
        Time.deltaTime = deltaTime;
        time += deltaTime;
        var live = Behaviours();
        foreach (var b in live)
            if (b.enabled && !b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
        foreach (var b in live)
            if (b.enabled && b.started && Alive(b)) Send(b, "Update");
        foreach (var r in routines.ToList())
            if (r.frame < frame && r.wake <= time)
            {
                if (Alive(r.owner)) Step(r);
                else routines.Remove(r);
            }
        Contacts();
    }

    internal static List<MonoBehaviour> Behaviours() =>
        objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

    internal static void Send(MonoBehaviour b, string method, params object[] args) =>
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);

    internal static void Step(Routine r)
    {
        if (!r.body.MoveNext()) { routines.Remove(r); return; }
        r.wake = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
        r.frame = frame;
    }

    // Boxes that begin to overlap: a trigger on either side makes it a trigger contact.
    static void Contacts()
    {
        var boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
            {
                var (a, b) = (boxes[i], boxes[j]);
                var d = a.transform.position - b.transform.position;
                // Boxes overlap by centre and size alone, ignoring rotation; no Rigidbody2D is
                // needed and nothing is pushed apart, unlike in Unity's physics. Only Enter
                // messages are sent here, with no Stay or Exit.
                if (Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2) now.Add((a, b));
            }
        var begun = now.Where(p => !touching.Contains(p)).ToList();
        touching = now;
        foreach (var (a, b) in begun)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            SendAll(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D());
            SendAll(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D());
        }
    }

    static void SendAll(GameObject o, string method, object arg)
    {
        foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Send(b, method, arg);
    }
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 left => new Vector2(-1, 0);
    public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
}

// A turn about z, in degrees.
public struct Quaternion
{
    internal float z;
    public static Quaternion identity => new Quaternion();
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };
}

public static class Mathf
{
    public static float Round(float f) => (float)Math.Round(f);

    // A critically damped spring towards the target, over one frame.
    public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
    {
        float w = 2 / smoothTime, t = Time.deltaTime, d = current - target, k = velocity + w * d, e = (float)Math.Exp(-w * t);
        velocity = (velocity - w * k * t) * e;
        return target + (d + k * t) * e;
    }
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float deltaTime;
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public enum KeyCode { None, LeftArrow, RightArrow }
public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public enum RuntimePlatform { LinuxPlayer, Android }

public struct Touch
{
    public Vector2 position;
    public TouchPhase phase;
}

// The arrow key held and the finger on the screen are set by the host.
public static class Input
{
    public static KeyCode key;
    public static Touch? touch;
    public static bool GetKey(KeyCode k) => k != KeyCode.None && k == key;
    public static int touchCount => touch == null ? 0 : 1;
    public static Touch GetTouch(int index) => touch.Value;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1080 here; Unity gives the real screen width in pixels.
    /// </summary>
    public static int width => 1080;
}

public static class Application
{
    /// <summary>
    /// Here it depends on whether a touch is set, unlike in Unity, which reports the device the
    /// game runs on.
    /// </summary>
    public static RuntimePlatform platform => Input.touch == null ? RuntimePlatform.LinuxPlayer : RuntimePlatform.Android;

    public static void Quit()
    {
        foreach (var b in Host.Behaviours()) Host.Send(b, "OnApplicationQuit");
        PlayerPrefs.Save();
        Host.stopped = true;
    }
}

// Kept in a plain text file in the working directory, one key=value a line.
public static class PlayerPrefs
{
    const string file = "playerprefs.txt";
    static Dictionary<string, string> prefs;

    static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
    public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
    public static void SetInt(string key, int value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
    public static void SetFloat(string key, float value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
    public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
    public static void DeleteAll() => Prefs.Clear();
}

public class AudioClip : Object { }
public class Sprite : Object { }

public class AudioSource
{
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
}

public class Animator : Behaviour
{
    public float speed = 1;
    public string state;
    /// <summary>
    /// Jumps straight to a state named after the trigger, unlike in Unity, where a trigger only
    /// sets a parameter for the controller's transitions.
    /// </summary>
    public void SetTrigger(string name) => Play(name);

    public void Play(string stateName)
    {
        state = stateName;
        Console.WriteLine(gameObject.name + " animation: " + state);
    }
}

public class Collider2D : Behaviour
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);
}

public class Collision2D { }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class SerializeField : Attribute { }
