// A stand-in for Unity, not Unity: the members the scripts call, and Engine and Input's state for the
// host in example/. No rendering, physics, sound or editor; objects have no parents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name;

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = (original as GameObject).tag }; // no components: the prefab has none
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy as T;
    }

    /// <summary>
    /// Unity destroys a GameObject at the end of the frame and also accepts a component; here the
    /// object leaves the list at once and a component is ignored.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
}

public class ScriptableObject : Object { }
public class Texture2D : Object { }

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public readonly List<Component> components = new();
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && Engine.objects.Contains(this);
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(g => g.activeInHierarchy && g.CompareTag(tag));

    /// <summary>
    /// Unity logs an error when no script has the method; here a message with no receiver is
    /// ignored.
    /// </summary>
    public void SendMessage(string methodName, object value = null) =>
        components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal int phase; // 0 new, 1 awake, 2 started

    internal void Call(string method, object value = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
    }

    /// <summary>
    /// Unity's StartCoroutine returns a Coroutine; this one returns nothing.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        var run = Run(routine);
        if (run.MoveNext())
        {
            Engine.routines.Add((this, run));
        }
    }

    static IEnumerator Run(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
            float end = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            do yield return null; while (Time.time < end);
        }
    }
}

// Unity's player loop, driven by the host: it builds a scene by index, and Step runs one frame.
public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<(MonoBehaviour owner, IEnumerator run)> routines = new();
    public static Action<int> build;
    public static int scene;
    internal static int next = -1;

    public static void Load(int index)
    {
        objects.Clear();
        routines.Clear();
        next = -1;
        build(scene = index);
        Console.WriteLine($"scene {index} loaded");
        Each("Awake", 0);
    }

    public static void Step()
    {
        Time.time += Time.deltaTime;
        Each("Awake", 0);
        Each("Start", 1);
        Each("FixedUpdate", 2);
        Each("Update", 2);
        foreach (var r in routines.ToArray())
        {
            if (!r.owner.gameObject.activeInHierarchy || !r.run.MoveNext())
            {
                routines.Remove(r);
            }
        }
        Input.last = new(Input.held);
        if (next >= 0)
        {
            Load(next);
        }
    }

    // Calls the method on each script of an active object that is at this phase.
    static void Each(string method, int phase)
    {
        foreach (var b in objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()))
        {
            if (b.phase == phase && b.gameObject.activeInHierarchy)
            {
                b.phase = Math.Min(phase + 1, 2);
                b.Call(method);
            }
        }
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Unity's conventions: left-handed, Y up, Z forward; Euler applies Z, then X, then Y.
public struct Quaternion
{
    public float x, y, z, w;
    public static implicit operator N.Quaternion(Quaternion q) => new(q.x, q.y, q.z, q.w);
    public static implicit operator Quaternion(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
    public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
    public static Quaternion Euler(Vector3 e) => N.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad);

    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float angle = 2 * MathF.Acos(Math.Min(1, Math.Abs(N.Quaternion.Dot(from, to)))) / Mathf.Deg2Rad;
        return angle == 0 ? to : N.Quaternion.Slerp(from, to, Math.Min(1, maxDegreesDelta / angle));
    }

    public Vector3 eulerAngles
    {
        get
        {
            Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
            return new Vector3(Degrees(MathF.Atan2(-f.y, MathF.Sqrt(f.x * f.x + f.z * f.z))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
        }
    }

    static float Degrees(float radians) => (radians / Mathf.Deg2Rad % 360 + 360) % 360;
    public override string ToString() => eulerAngles.ToString();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = N.Quaternion.Identity;
    public Quaternion localRotation { get => rotation; set => rotation = value; }
    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public void Rotate(Vector3 eulers) => rotation = N.Quaternion.Multiply(rotation, Quaternion.Euler(eulers));

    public void LookAt(Vector3 worldPosition)
    {
        var d = N.Vector3.Normalize((N.Vector3)worldPosition - position);
        rotation = Quaternion.Euler(new Vector3(-MathF.Asin(d.Y) / Mathf.Deg2Rad, MathF.Atan2(d.X, d.Z) / Mathf.Deg2Rad, 0));
    }
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public enum KeyCode { Escape, LeftShift }

// The host sets the axes and the keys held each frame; down and up compare with the frame before.
public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> held = new(), last = new();
    /// <summary>
    /// Unity throws for an axis that isn't set up; here any name reads 0 unless the host has set
    /// it.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
    public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
}

public static class Time
{
    /// <summary>
    /// Unity changes deltaTime every frame; here each frame is 0.02 s unless reassigned.
    /// </summary>
    public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time;
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Collider : Component { }

public class AudioSource : Component
{
    public bool mute;
    public float volume = 1;
}

public class Animator : Component
{
    public string state;
    public readonly Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;

    public void Play(string stateName)
    {
        if (state != stateName)
        {
            // Unity's Animator prints nothing; this one logs each change of state to the console.
            Console.WriteLine($"{gameObject.name} plays {stateName}");
        }
        state = stateName;
    }
}

public struct LayerMask { }

public static class Gizmos
{
    public static void DrawSphere(Vector3 center, float radius) { } // the editor's: never drawn here
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool quit;
    /// <summary>
    /// Unity closes the player; here only the flag is set, which the host checks after each frame.
    /// </summary>
    public static void Quit() => quit = true;
}
