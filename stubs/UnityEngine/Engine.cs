// Stand-in for the Unity engine (Unity can't be had here): the loaded scene, the frame loop with
// Awake, Start and Update, coroutines, Invoke and Destroy. The player (stubs/Player) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Action<int> build;
        internal static int? sceneToLoad;
        internal static int loadedScene;
        internal static bool quit;
        internal static int frameCount;
        internal static double time;

        internal static void Reset(Action<int> builder)
        {
            build = builder;
            scene.Clear();
            invokes.Clear();
            destroyed.Clear();
            PlayerPrefs.prefs.Clear();
            quit = false;
            frameCount = 0;
            time = 0;
            sceneToLoad = 0;
        }

        internal static void Frame(float deltaTime)
        {
            frameCount++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)time;
            if (sceneToLoad is int index)
                Load(index);
            foreach (var script in Scripts())
                if (script.enabled && !script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (var script in Scripts())
                if (script.enabled && script.started)
                    Send(script, "Update");
            foreach (var script in Scripts())
                foreach (var coroutine in script.coroutines.ToList())
                    if (coroutine.frame < frameCount && time >= coroutine.until - 1e-6 && script.coroutines.Contains(coroutine) && !Step(coroutine))
                        script.coroutines.Remove(coroutine);
            foreach (var invoke in invokes.Where(i => time >= i.time - 1e-6).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.script)
                    Send(invoke.script, invoke.method);
            }
            foreach (var go in destroyed.ToList())
            {
                go.transform.SetParent(null);
                Remove(go);
                // No OnDestroy is sent, unlike Unity, which calls it on each script of a destroyed
                // object.
                go.destroyed = true;
            }
            destroyed.Clear();
        }

        // The scripts of the active objects, each looked at when the loop reaches it.
        static IEnumerable<MonoBehaviour> Scripts() =>
            scene.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>().ToList());

        static void Load(int index)
        {
            sceneToLoad = null;
            // Every object goes, since this stub has no DontDestroyOnLoad to keep one across a
            // load as Unity can.
            scene.Clear();
            invokes.Clear();
            destroyed.Clear();
            loadedScene = index;
            build(index);
            foreach (var root in scene.Where(go => go.transform.parent == null).ToList())
                Wake(root);
        }

        // Awake for the scripts of an object that is active in the scene, and of its active children.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy || !scene.Contains(go))
                return;
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
                if (!script.awoken)
                {
                    script.awoken = true;
                    // Awake is all that is sent here; Unity follows it with OnEnable on an enabled
                    // script, and this stub never sends OnEnable or OnDisable.
                    Send(script, "Awake");
                }
            foreach (Transform child in go.transform)
                Wake(child.gameObject);
        }

        // The coroutines of an object made inactive, and of its children, stop.
        internal static void Stop(GameObject go)
        {
            foreach (var script in go.components.OfType<MonoBehaviour>())
                script.coroutines.Clear();
            foreach (Transform child in go.transform)
                Stop(child.gameObject);
        }

        // Takes an object and its children out of the scene: a prefab is kept there until it is copied in.
        internal static void Remove(GameObject go)
        {
            scene.Remove(go);
            Stop(go);
            foreach (Transform child in go.transform)
                Remove(child.gameObject);
        }

        internal static bool Step(Coroutine coroutine)
        {
            var more = false;
            Safe(() => more = coroutine.routine.MoveNext());
            coroutine.frame = frameCount;
            // Any yielded value other than WaitForSeconds waits one frame, so yielding a Coroutine
            // does not wait for it to finish as it does in Unity.
            coroutine.until = more && coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return more;
        }

        internal static void Send(GameObject go, string message, params object[] args)
        {
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, args);
        }

        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                Safe(() => method.Invoke(script, args));
        }

        // A script's exception goes to the log and the game goes on.
        internal static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException t ? t.InnerException : e);
            }
        }
    }
}
