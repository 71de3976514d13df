// Stand-in for the Unity engine, not the engine itself: only the members that the game's scripts call,
// plus the few that the example and the tests need to build a level, run frames and feed input.
// It draws nothing, has no sound device, no colliders that meet and no physics beyond a velocity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a GameObject with its tag and its components' field values; the copy joins the level.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.components.Add(c.CopyTo(copy));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Removes the GameObject from the level at the end of the frame in which t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy((GameObject)obj, t);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Collider collider => gameObject.GetComponent<Collider>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        /// <summary>Calls the named method, public or not; false when the component has none.</summary>
        internal bool Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            return true;
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class GameObject : Object
    {
        /// <summary>The objects of the loaded level, in the order they were made.</summary>
        public static readonly List<GameObject> level = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            level.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => level.FirstOrDefault(o => o.activeSelf && o.name == name);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeSelf) return;
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                received |= script.Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    /// <summary>The host's side: runs the frames of the loaded level.</summary>
    public static class Engine
    {
        const float FrameTime = 0.02f;
        static float now;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(GameObject obj, float due)> doomed = new List<(GameObject, float)>();

        internal static void Destroy(GameObject obj, float t) => doomed.Add((obj, now + t));

        internal static void Clear()
        {
            GameObject.level.Clear();
            doomed.Clear();
            started.Clear();
        }

        static bool Live(MonoBehaviour script) => script.gameObject.activeSelf && GameObject.level.Contains(script.gameObject);

        /// <summary>One frame: Start once on each new script of an active object, velocities, Update, then EndFrame.</summary>
        public static void RunFrame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            MonoBehaviour[] scripts = GameObject.level.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts)
                if (Live(script) && started.Add(script)) script.Call("Start");
            foreach (GameObject obj in GameObject.level.Where(o => o.activeSelf))
                if (obj.GetComponent<Rigidbody>() is Rigidbody body) obj.transform.position += body.velocity * Time.deltaTime;
            foreach (MonoBehaviour script in scripts)
                if (Live(script) && started.Contains(script)) script.Call("Update");
            EndFrame();
        }

        /// <summary>Removes the objects whose destruction is due and clears the frame's keys and touches.</summary>
        public static void EndFrame()
        {
            foreach (var d in doomed.ToArray())
                if (d.due <= now)
                {
                    doomed.Remove(d);
                    GameObject.level.Remove(d.obj);
                }
            Input.pressed.Clear();
            Input.touches = new Touch[0];
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion { w = 1f };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>A force on a body of mass 1 over this frame.</summary>
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    /// <summary>No sound device: prints the clip's name.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    /// <summary>A blank named placeholder.</summary>
    public class AudioClip : Object { }

    /// <summary>A blank named placeholder.</summary>
    public class Texture2D : Object { }

    public class GUIText : Component
    {
        public string text;
    }

    public class GUITexture : Component
    {
        public Texture2D texture;
        public Rect pixelInset;

        public bool HitTest(Vector2 p) => p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width
            && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
    }

    /// <summary>Keeps ints by key in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName;
        /// <summary>True from LoadLevel until the host has built that level.</summary>
        public static bool isLoadingLevel;
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;

        /// <summary>Ends the current level and records the name for the host to build.</summary>
        public static void LoadLevel(string name)
        {
            Engine.Clear();
            loadedLevelName = name;
            isLoadingLevel = true;
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host sets the keys and touches of the next frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }
}

namespace UnityEngine.UI
{
    /// <summary>Only so that `using UnityEngine.UI` compiles; the scripts use none of its members.</summary>
    public class Text : Component { }
}
