// Host hooks of the engine stand-in, not Unity API: what the engine does around the scripts. It
// keeps the scene's objects, runs a frame (Start, Update, coroutines and invokes that are due,
// then the destroys that are due), presses keys, ends the scene when a level is loaded and starts
// a fresh scene. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public float at;
            public int frame;
            public bool endOfFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static int frame;
        private static bool inFrame, endOfFrame, loading;

        /// <summary>The scenes and levels loaded, by name or by index.</summary>
        public static readonly List<string> LoadedScenes = new List<string>();

        public static void NewScene()
        {
            EndScene();
            pressed.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            LoadedScenes.Clear();
            Analytics.Analytics.sentEvents.Clear();
            Advertisement.shown.Clear();
            Application.openedURLs.Clear();
            Application.quitCalled = false;
        }

        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--)
                Frame(dt);
        }

        public static void Frame(float dt = 0.02f)
        {
            frame++;
            inFrame = true;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            keysDown.UnionWith(pressed);
            pressed.Clear();

            List<MonoBehaviour> scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts)
            {
                if (!s.started && s.enabled && s.gameObject.activeInHierarchy)
                {
                    s.started = true;
                    Send(s, "Start");
                }
            }
            // Only Start and Update are sent each frame, unlike Unity, which also sends
            // FixedUpdate and LateUpdate.
            foreach (MonoBehaviour s in scripts)
                if (s.started && s.enabled && s.gameObject.activeInHierarchy)
                    Send(s, "Update");

            Resume(false);
            endOfFrame = true;
            Resume(true);
            foreach (var d in destroys.ToArray())
            {
                if (Due(d.at))
                {
                    destroys.Remove(d);
                    DestroyNow(d.obj);
                }
            }
            if (loading)
                EndScene();
            keysDown.Clear();
            inFrame = endOfFrame = false;
        }

        internal static void Load(string scene)
        {
            Console.WriteLine("Loading scene " + scene);
            LoadedScenes.Add(scene);
            loading = true;
        }

        /// <summary>
        /// Every object is destroyed, with none of the DontDestroyOnLoad exceptions that Unity
        /// allows, and no objects of the loaded scene are built.
        /// </summary>
        private static void EndScene()
        {
            foreach (GameObject g in objects.ToArray())
                DestroyNow(g);
            routines.Clear();
            destroys.Clear();
            loading = false;
        }

        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy)
                return;
            foreach (Component c in g.components.ToArray())
                Wake(c);
            foreach (Transform child in g.transform)
                Wake(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!c.gameObject.activeInHierarchy)
                return;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                Send(c, "OnEnable");
        }

        internal static void Send(Component target, string name, object arg = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            if (method == null)
                return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
            if (method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator steps)
                StartRoutine((MonoBehaviour)target, steps);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Step(new Routine { owner = owner, steps = steps });
        }

        internal static void InvokeLater(MonoBehaviour owner, string method, float time)
        {
            routines.Add(new Routine { owner = owner, method = method, at = Time.time + time, frame = frame + 1 });
        }

        internal static void DestroyLater(Object obj, float time)
        {
            destroys.Add((obj, Time.time + time));
        }

        private static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
                return;
            object wait = r.steps.Current;
            // Anything yielded other than these two waits one frame here, unlike Unity, where
            // yielding another enumerator waits for it to finish.
            r.at = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
            r.endOfFrame = wait is WaitForEndOfFrame;
            r.frame = r.endOfFrame && inFrame && !endOfFrame ? frame : frame + 1;
            routines.Add(r);
        }

        private static void Resume(bool atEndOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.endOfFrame != atEndOfFrame || frame < r.frame || !Due(r.at))
                    continue;
                routines.Remove(r);
                // A routine is dropped only once its owner is destroyed, so coroutines keep
                // running while the owner's object is inactive, unlike Unity, which stops them on
                // deactivation.
                if (!r.owner)
                    continue;
                if (r.method != null)
                    Send(r.owner, r.method);
                else
                    Step(r);
            }
        }

        private static bool Due(float at)
        {
            return Time.time >= at - 1e-4f;
        }

        /// <summary>
        /// Destroying here sends no OnDisable or OnDestroy, unlike Unity.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform)
                    DestroyNow(child.gameObject);
                foreach (Component c in g.components)
                    c.destroyed = true;
                g.transform.SetParent(null);
                objects.Remove(g);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            obj.destroyed = true;
        }
    }
}
