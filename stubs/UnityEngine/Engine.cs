// Engine stand-in (not the engine): the part of the engine that runs the scripts. Scenes are loaded in
// build order at the end of the frame that asks for them; each frame calls Awake, Start, the trigger
// contacts, Update, the due Invokes and the waiting coroutines, as the engine's player loop would. The
// host registers the scenes, runs frames and stands in for the player's key presses and pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static IList<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static int loaded = -1, pending = -1;
        static int frame;
        static readonly PriorityQueue<(MonoBehaviour owner, string method), (float due, long order)> invokes = new();
        static long invokeCount;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool quit { get; private set; }

        /// <summary>The loaded scene's objects in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Takes the scenes in build order, one builder each, and loads the first.</summary>
        public static void Start(IList<(string name, Action build)> buildOrder)
        {
            scenes = buildOrder;
            quit = false;
            Time.timeScale = 1;
            Time.time = 0;
            Input.held = false;
            Input.down.Clear();
            Input.up.Clear();
            Load(0);
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Scripts(false))
            {
                bool live = b.enabled && b.gameObject.activeInHierarchy;
                if (b.live && !live)
                    Send(b, "OnDisable");
                b.live = live;
            }
            foreach (var b in Scripts(true).Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in Scripts(true).Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Touch();
            foreach (var b in Scripts(true))
                Send(b, "Update");
            while (invokes.TryPeek(out var call, out var when) && when.due <= Time.time)
            {
                invokes.Dequeue();
                if (call.owner)
                    Send(call.owner, call.method);
            }
            foreach (var r in routines.ToList())
            {
                bool running = r.owner && r.owner.gameObject.activeInHierarchy;
                if (!running || r.frame < frame && r.until <= Time.time)
                {
                    routines.Remove(r);
                    if (running)
                        Step(r.owner, r.routine);
                }
            }
            Input.down.Clear();
            Input.up.Clear();
            if (pending >= 0)
                Load(pending);
        }

        public static void PressKey(KeyCode key) => Input.down.Add(key);

        public static void ReleaseKey(KeyCode key) => Input.up.Add(key);

        /// <summary>Holds the pointer down at this screen position until Release.</summary>
        public static void Hold(Vector3 position)
        {
            Input.held = true;
            Input.mousePosition = position;
        }

        public static void Release() => Input.held = false;

        internal static string SceneName(int index) => index >= 0 ? scenes[index].name : null;

        internal static int SceneIndex(string name) => scenes.Select(s => s.name).ToList().IndexOf(name);

        internal static void Exit() => quit = true;

        static void Load(int index)
        {
            pending = -1;
            foreach (var b in Scripts(false).Where(b => b.live))
                Send(b, "OnDisable");
            foreach (var o in objects)
                Object.Destroy(o);
            objects = new List<GameObject>();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            loaded = index;
            scenes[index].build();
        }

        /// <summary>The scripts of the loaded scene in order, only the running ones when asked.</summary>
        static IEnumerable<MonoBehaviour> Scripts(bool running)
        {
            for (int i = 0; i < objects.Count; i++)
                if (objects[i] && (!running || objects[i].activeInHierarchy))
                    foreach (var b in objects[i].GetComponents<MonoBehaviour>())
                        if (!running || b.enabled)
                            yield return b;
        }

        internal static IEnumerable<Collider> Colliders() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled);

        /// <summary>Calls OnTriggerEnter or OnTriggerExit on both objects whose boxes began or ceased to overlap.</summary>
        static void Touch()
        {
            var colliders = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
                Contact("OnTriggerEnter", a, b);
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
                Contact("OnTriggerExit", a, b);
            touching = now;
        }

        static void Contact(string message, Collider a, Collider b)
        {
            foreach (var s in a.gameObject.GetComponents<MonoBehaviour>())
                Send(s, message, b);
            foreach (var s in b.gameObject.GetComponents<MonoBehaviour>())
                Send(s, message, a);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            invokes.Enqueue((owner, method), (Time.time + delay, invokeCount++));

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            while (invokes.Remove((owner, method), out _, out _)) { }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
        }

        /// <summary>Calls a script's method by name, private ones too, if it has one; an error it throws
        /// is written out and the frame goes on, as in the engine.</summary>
        internal static object Send(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return null;
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The last frame's seconds, times the time scale.</summary>
        public static float deltaTime;
        /// <summary>Scaled seconds since the start.</summary>
        public static float time;
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.SceneName(Engine.loaded);

        public static int loadedLevel => Engine.loaded;

        public static void LoadLevel(string name) => Engine.pending = Engine.SceneIndex(name);

        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Exit();
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool held;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static bool GetMouseButton(int button) => button == 0 && held;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }
}
