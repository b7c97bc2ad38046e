// Stand-in for the Unity engine: the members that the scripts call, in plain C#.
// No rendering, physics, audio output or frame loop: the host sends the messages that Unity would.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    readonly List<Component> components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // The latest object made with the tag, so a level built again finds its own.
    public static GameObject FindGameObjectWithTag(string tag) => all.FindLast(o => o.tag == tag);

    // Calls the method, private ones included, on each component that has it.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component
{
    // Runs the routine through, as there is no frame loop to spread it over.
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
            if (routine.Current is WaitForSecondsRealtime wait)
                Thread.Sleep(TimeSpan.FromSeconds(wait.waitTime));
    }
}

public class WaitForSecondsRealtime
{
    public readonly float waitTime;
    public WaitForSecondsRealtime(float time) => waitTime = time;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3 { }

public static class Time { public static float fixedDeltaTime = 0.02f; }

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public class SerializeFieldAttribute : Attribute { }

// Blank placeholders: the game's sound and art are not part of the project.
public class AudioClip : Object { }
public class RuntimeAnimatorController : Object { }
public class AnimatorOverrideController : RuntimeAnimatorController { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }
    // The clips that PlayOneShot played, so the host can read them back.
    public readonly List<AudioClip> oneShots = new();

    public void Play()
    {
        isPlaying = true;
        Console.WriteLine($"Playing {clip.name}");
    }

    public void PlayOneShot(AudioClip clip)
    {
        oneShots.Add(clip);
        Console.WriteLine($"Playing {clip.name} once");
    }
}

public class Animator : Component
{
    readonly Dictionary<string, float> floats = new();
    readonly Dictionary<string, bool> bools = new();
    public RuntimeAnimatorController runtimeAnimatorController;

    public void SetFloat(string name, float value) => floats[name] = value;
    public void SetBool(string name, bool value) => bools[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Rigidbody2D : Component
{
    public Vector2 position;
    public void MovePosition(Vector2 position) => this.position = position;
}

public class Collider2D : Component { }
