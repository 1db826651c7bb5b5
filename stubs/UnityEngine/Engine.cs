// Stand-in for the Unity engine's player loop, the part a host drives: scene builders, frames,
// the messages sent by name, deferred destroys and scene loads. Not part of Unity's own API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AllDeclared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal const double Epsilon = 1e-5;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(GameObject gameObject, double time)> destroyQueue = new List<(GameObject, double)>();
        internal static double time;
        internal static int frame;
        internal static bool loading;
        internal static string pendingScene;
        internal static string activeScene = "";
        private static double fixedTime;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The builders that lay out each scene by name, as the scene files would.</summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>A prefab: it and its children take no part in the scene until copied.</summary>
        public static GameObject Template(string name)
        {
            return new GameObject(name) { template = true };
        }

        /// <summary>Clears every object, coroutine, scene and clock, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            time = fixedTime = 0;
            frame = 0;
            pendingScene = null;
            activeScene = "";
            Time.timeScale = 1f;
            Input.Reset();
            Physics2D.Reset();
            SceneManager.sceneLoaded = null;
        }

        /// <summary>Runs one frame: Start, fixed steps with physics, Update, coroutines, destroys, scene load.</summary>
        public static void Step()
        {
            frame++;
            // Each frame lasts exactly one fixed step times timeScale, unlike Unity, where
            // deltaTime comes from real frame time; at a timeScale of 1 one FixedUpdate runs per
            // frame, at 0.5 one runs every second frame.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            time += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.awoken && !b.started && b.enabled && IsActive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - Epsilon)
            {
                fixedTime -= Time.fixedDeltaTime;
                Call("FixedUpdate");
                Physics2D.Step();
                Resume(c => c.waitFixed);
            }
            // No LateUpdate message is sent, unlike Unity, which calls LateUpdate after every
            // Update.
            Call("Update");
            Resume(c => !c.waitFixed && c.waitFor == null && frame >= c.resumeFrame && time >= c.resumeAt - Epsilon);
            foreach (Animator animator in Object.FindObjectsOfType<Animator>())
            {
                animator.Advance(Time.deltaTime);
            }
            foreach (var due in destroyQueue.Where(d => d.time <= time + Epsilon).ToList())
            {
                destroyQueue.Remove(due);
                Kill(due.gameObject);
            }
            if (pendingScene != null)
            {
                LoadPendingScene();
            }
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(go => go.IsLive && go.activeInHierarchy).ToList();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool IsActive(MonoBehaviour b) => b.gameObject.IsLive && b.gameObject.activeInHierarchy;

        private static void Call(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && IsActive(b))
                {
                    Send(b, message);
                }
            }
        }

        private static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var (coroutine, steps) in coroutines.Where(ready).Select(c => (c, c.steps)).ToList())
            {
                if (!coroutine.done && coroutine.steps == steps)
                {
                    coroutine.Step();
                }
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                // OnEnable is not sent after Awake here, unlike Unity, which sends it to an
                // enabled behaviour right after Awake.
                Send(b, "Awake");
            }
        }

        internal static GameObject AwakeHierarchy(GameObject root)
        {
            if (!loading && root.IsLive && root.activeInHierarchy)
            {
                foreach (Transform t in root.transform.Hierarchy().Where(t => t.gameObject.activeInHierarchy))
                {
                    t.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(Awake);
                }
            }
            return root;
        }

        /// <summary>Calls the most derived method of that name, of any visibility; an exception is logged.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
            {
                for (Type type = b.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethods(AllDeclared).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(b.GetType(), message)] = method;
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void SendToObject(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.destroyed)
                {
                    Send(b, message, argument);
                }
            }
        }

        internal static void StopCoroutines(GameObject go)
        {
            var hierarchy = go.transform.Hierarchy().Select(t => t.gameObject).ToList();
            foreach (Coroutine c in coroutines.Where(c => hierarchy.Contains(c.owner.gameObject)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        private static void Kill(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            var hierarchy = go.transform.Hierarchy().ToList();
            // No OnDisable is sent before OnDestroy, unlike Unity, which disables an enabled
            // behaviour first.
            foreach (MonoBehaviour b in hierarchy.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
            {
                if (b.awoken)
                {
                    Send(b, "OnDestroy");
                }
            }
            StopCoroutines(go);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform t in hierarchy)
            {
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
                objects.Remove(t.gameObject);
            }
        }

        private static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in objects.Where(go => go.transform.parent == null && !go.keepOnLoad).ToList())
            {
                Kill(root);
            }
            activeScene = name;
            loading = true;
            try
            {
                // A name missing from scenes throws here, after the old roots are already gone;
                // Unity instead logs an error for a scene that is not in the build.
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject root in objects.Where(go => go.transform.parent == null).ToList())
            {
                AwakeHierarchy(root);
            }
            SceneManager.sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }
    }
}
