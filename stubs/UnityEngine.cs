// Stand-in for the Unity engine (UnityEngine): objects, components, the scene hierarchy, time,
// scenes, saved preferences and input, with only the members the game's scripts and its start use.
// The frame loop that drives them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Destroys the object with its children at once and cancels their pending Invokes.
        public static void Destroy(Object obj)
        {
            Engine.Destroy((GameObject)obj);
        }

        // Keeps the root of the target, with all its children, through scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            Engine.Root(go).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        // Awake runs as the component is added.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);

        // A name with '/' is a path through the hierarchy, as in "Deer1/Head".
        public static GameObject Find(string name) =>
            Engine.objects.Find(g => g.activeInHierarchy && (g.Path() == name || g.Path().EndsWith("/" + name)));

        string Path() => transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the method of that name, of any access level, after time seconds of scaled time.
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call(this, methodName, Engine.now + time));
        }
    }

    // A child keeps its place and turn relative to its parent, so it follows the parent.
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;

        // Keeps the world position and rotation, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent = newParent;
            position = p;
            rotation = r;
        }
    }

    public static class Time
    {
        // The frame's length scaled by timeScale.
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.scenes[loadedLevel];

        // The scene loads at the end of the frame.
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.scenes.Length)
                Debug.Log("Level " + index + " is not in the build");
            else
                Engine.pendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Array.IndexOf(Engine.scenes, name));
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Quitting = true;
        }
    }

    // Kept in a plain key=value file, read at start and written on Save and at quit.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0)
                    values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        // True during the one frame after the key was pressed.
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && Engine.key == key;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    // Plays nothing: it keeps its volume, clamped to 0..1 as Unity does.
    public class AudioSource : Component
    {
        float level = 1;

        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0f, 1f);
        }

        public void Play()
        {
        }
    }
}
