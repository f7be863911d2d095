// Stand-in for the Unity engine's player loop: not a Unity API, but the few calls that the start
// and the tests need in its place: the build's scene list and the builder of each scene, one frame
// of a given length, a key press for the next frame, and a reset of all the engine's state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal record Call(MonoBehaviour target, string method, double due);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static double now;
        internal static KeyCode key;
        internal static int pendingLevel = -1;
        internal static string[] scenes;
        static Action<string> build;

        // Set by Application.Quit.
        public static bool Quitting { get; internal set; }

        // Forgets every object and all engine state, reads PlayerPrefs from prefsFile and builds
        // firstScene with build, which is also called for each scene that loads later.
        public static void Reset(string[] sceneNames, Action<string> builder, string prefsFile, string firstScene)
        {
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            now = 0;
            key = KeyCode.None;
            pendingLevel = -1;
            Quitting = false;
            Time.timeScale = 1;
            scenes = sceneNames;
            build = builder;
            PlayerPrefs.Load(prefsFile);
            Load(Array.IndexOf(scenes, firstScene));
        }

        public static void Press(KeyCode pressed)
        {
            key = pressed;
        }

        // One frame: Start, trigger contacts, Update, due Invokes, then a pending scene load.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(Live))
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            Triggers();
            foreach (MonoBehaviour b in behaviours)
                if (Live(b))
                    Send(b, "Update");
            foreach (Call call in invokes.Where(c => c.due <= now + 1e-4).OrderBy(c => c.due).ToList())
                if (invokes.Remove(call))
                    Send(call.target, call.method);
            key = KeyCode.None;
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        // Calls the named method of any access level, if the component has it; an exception in it
        // is logged, as Unity logs it, and the frame goes on.
        public static void Send(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static List<T> Active<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        internal static GameObject Root(GameObject go) =>
            go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        internal static void Destroy(GameObject go)
        {
            foreach (GameObject g in objects.FindAll(g => Under(g, go)))
            {
                g.destroyed = true;
                objects.Remove(g);
                invokes.RemoveAll(c => c.target.gameObject == g);
            }
        }

        static bool Under(GameObject g, GameObject root) =>
            g == root || (g.transform.parent != null && Under(g.transform.parent.gameObject, root));

        static bool Live(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        // Every object not kept by DontDestroyOnLoad goes before the new scene is built.
        static void Load(int index)
        {
            foreach (GameObject g in objects.ToList())
                if (!Root(g).kept)
                    Destroy(g);
            Application.loadedLevel = index;
            build(scenes[index]);
        }

        // OnTriggerEnter goes to both objects when two spheres, one a trigger, begin to overlap.
        static void Triggers()
        {
            List<Collider> colliders = Active<Collider>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.isTrigger && !b.isTrigger)
                        continue;
                    if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
                            Send(m, "OnTriggerEnter", b);
                        foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>())
                            Send(m, "OnTriggerEnter", a);
                    }
                }
        }
    }
}
