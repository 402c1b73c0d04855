// A plain stand-in for the Unity engine: the members the game's scripts call, and the frame loop
// that calls their messages. It draws nothing; Engine.Screen lists what the screen would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);

    public static T FindObjectOfType<T>() => Engine.Components().OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    // Active in the hierarchy: this object and all its parents.
    internal bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Engine.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName) => components.ToList().ForEach(c => Engine.Call(c, methodName));

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.active);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // What the component shows on the screen, if anything.
    internal virtual string Shown => null;
}

public class Behaviour : Component
{
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public static void print(object message) => Debug.Log(message);

    public void StartCoroutine(string methodName) => Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName));
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
    private List<Transform> children = new();

    public void SetParent(Transform newParent)
    {
        parent = newParent;
        newParent.children.Add(this);
    }

    public Transform GetChild(int index) => children[index];
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public class Camera : Behaviour
{
    public static Camera main => FindObjectOfType<Camera>();

    // A screen of 960 by 540 pixels, 100 to a world unit, the world's origin at its centre.
    public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * 100 + 480, p.y * 100 + 270, p.z);
    public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 480) / 100, (p.y - 270) / 100, p.z);
}

public static class Input
{
    public static Vector3 mousePosition;
    internal static HashSet<string> keysDown = new();

    // Holds the key down for this frame only, as "i" or "escape".
    public static void PressKey(string key) => keysDown.Add(key);
}

public static class Time
{
    public static float time;
    public static float deltaTime = 0.02f;
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    internal override string Shown => sprite?.name;
}

public class AudioSource : Behaviour
{
    public List<AudioClip> played = new();

    public void PlayOneShot(AudioClip clip)
    {
        played.Add(clip);
        Debug.Log(gameObject.name + " plays " + clip?.name);
    }
}

public static class Application
{
    public static bool quitRequested;

    public static void Quit() => quitRequested = true;
}

public static class Cursor
{
    public static bool visible = true;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class SerializeField : Attribute
{
}

public class TextAreaAttribute : Attribute
{
}

// The frame loop: one call of Frame runs one frame of the scripts' messages.
public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static HashSet<GameObject> kept = new();
    internal static List<(Component owner, IEnumerator routine, float resumeAt)> routines = new();

    internal static List<Component> Components() => objects.Where(o => o.active).SelectMany(o => o.components).ToList();

    // Finds a message as Unity does: the most derived class first, private methods included.
    internal static object Call(object target, string message)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
        return null;
    }

    // Runs a coroutine to its next yield, and has the frame loop resume it after the wait it yields.
    internal static void Resume(Component owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime)));
        }
    }

    // Calls Start once on each active behaviour that has not started, and returns them all.
    private static List<MonoBehaviour> StartNew()
    {
        List<MonoBehaviour> behaviours = Components().OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        return behaviours;
    }

    public static void Frame()
    {
        StartNew().ForEach(b => Call(b, "Update"));

        var due = routines.Where(r => r.resumeAt <= Time.time).ToList();
        routines.RemoveAll(r => r.resumeAt <= Time.time);
        due.ForEach(r => Resume(r.owner, r.routine));

        Time.time += Time.deltaTime;
        Input.keysDown.Clear();
        if (SceneManager.pending >= 0)
        {
            SceneManager.LoadScene(SceneManager.pending);
        }
        // What is new starts before the next frame's input, as in Unity.
        StartNew();
    }

    // The screen as text: each active object, where it is, and its sprite, text or playing animation.
    public static IEnumerable<string> Screen() => objects.Where(o => o.active).Select(o =>
        string.Join(" ", o.components.Select(c => c.Shown).Where(s => s != null).Prepend(o.transform.position.ToString()).Prepend(o.name)));
}
