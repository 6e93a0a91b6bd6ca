// A plain stand-in for the Unity engine: only what the scripts and the host call; no rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeFieldAttribute : Attribute { }

public class Object
{
    public virtual string name { get; set; }

    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() =>
        Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();

    /// <summary>
    /// Removes the object at once, so its components stop getting messages immediately, whereas
    /// Unity destroys it only after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);

    public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

    /// <summary>
    /// The rotation argument is ignored, so a clone's eulerAngles start at zero, unlike Unity,
    /// which applies the rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.position = position;
        foreach (var c in original.components)
        {
            copy.Add((Component)c.MemberwiseClone());
        }
        return copy;
    }
}

public class GameObject : Object
{
    public Transform transform = new();
    internal List<Component> components = new();
    internal bool kept;

    // A prefab stands outside the scene: never updated nor found.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        if (!prefab)
        {
            Engine.objects.Add(this);
        }
    }

    internal bool InScene => Engine.objects.Contains(this);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        c.Send("Awake");
        return c;
    }

    /// <summary>
    /// A method name that no component has is skipped silently, whereas Unity by default logs an
    /// error for a message with no receiver.
    /// </summary>
    public void SendMessage(string method, object value)
    {
        foreach (var c in components.ToArray())
        {
            c.Send(method, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;

    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Messages are found by name and reach only objects still in the scene.
    internal void Send(string method, object value = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null && gameObject.InScene)
        {
            m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.coroutines.Add((this, routine));

    public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);

    public void InvokeRepeating(string method, float time, float repeatRate) => StartCoroutine(Calls(method, Time.time + time, repeatRate));

    // A pending call runs as a coroutine of its own.
    IEnumerator Calls(string method, float due, float repeatRate)
    {
        do
        {
            while (Time.time < due)
            {
                yield return null;
            }
            Send(method);
            due += repeatRate;
        }
        while (repeatRate > 0);
    }

    public static void print(object message) => Console.Error.WriteLine(message);
}

// The engine's own loop, which the host drives.
public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<(Component owner, IEnumerator routine)> coroutines = new();

    public static void Frame(float length)
    {
        Time.deltaTime = length;
        Time.time += length;
        foreach (var c in Object.FindObjectsOfType<Component>().Where(c => !c.started))
        {
            c.started = true;
            c.Send("Start");
        }
        foreach (var c in Object.FindObjectsOfType<Component>().Where(c => c.started))
        {
            c.Send("Update");
        }
        foreach (var co in coroutines.ToArray())
        {
            if (!co.owner.gameObject.InScene || !co.routine.MoveNext())
            {
                coroutines.Remove(co);
            }
        }
        var scene = SceneManager.loading;
        if (scene != null)
        {
            objects.RemoveAll(o => !o.kept);
            SceneManager.loading = null;
            SceneManager.active = scene;
            SceneManager.scenes[scene]();
        }
    }

    public static void Reset()
    {
        objects.Clear();
        coroutines.Clear();
        SceneManager.loading = null;
        Time.time = 0;
    }
}

public class Transform
{
    public Vector3 position;
    public Vector3 eulerAngles;
}

public class Rigidbody : Component
{
    public bool useGravity;
}

public class Collider : Component { }

public struct Vector2
{
    public float x, y;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        return new Vector3(a.x * (1 - t) + b.x * t, a.y * (1 - t) + b.y * t, a.z * (1 - t) + b.z * t);
    }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Random
{
    static System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);

    /// <summary>
    /// Never returns max, unlike Unity, whose float Range includes it.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
    public static float time, deltaTime;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
    public TouchPhase phase;
    public Vector2 deltaPosition;
}

public static class Input
{
    // The touches the host hands in for the frame.
    public static List<Touch> touches = new();

    public static int touchCount => touches.Count;

    public static Touch GetTouch(int index) => touches[index];
}

// Kept in a plain file between runs, a "key=value" line each.
public static class PlayerPrefs
{
    public static string path = "PlayerPrefs.txt";

    static Dictionary<string, int> Load() => File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out var v) ? v : defaultValue;

    public static void SetInt(string key, int value)
    {
        var prefs = Load();
        prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    public static bool quitting;

    /// <summary>
    /// Only sets a flag that the host loop reads, unlike Unity, which closes the player.
    /// </summary>
    public static void Quit() => quitting = true;
}
