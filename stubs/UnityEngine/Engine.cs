// Stand-in for the engine's player loop, coroutines, Time and scene loading. Engine is the
// stand-in's own class: the example and the tests step frames with it, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static bool unloading;
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool endOfFrame;
        static readonly object NextFrame = new object();

        internal class Invoke
        {
            public MonoBehaviour owner;
            public MethodInfo method;
            public float next, rate;
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Moves with each frame's scaled time here, while the engine advances it in
            // fixed-timestep steps.
            Time.fixedTime += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            // Advances by the frame's given length, not by wall-clock time as the engine's does.
            Time.realtimeSinceStartup += seconds;
            RunStarts();
            // FixedUpdate runs once per Step whatever its length, while the engine runs it zero or
            // more times a frame at the fixed timestep.
            SendAll("FixedUpdate");
            Physics.Simulate();
            RunStarts();
            SendAll("Update");
            foreach (Invoke invoke in invokes.ToArray())
            {
                if (!invoke.owner) { invokes.Remove(invoke); continue; }
                if (Time.time < invoke.next) continue;
                invoke.next += invoke.rate;
                Call(invoke.owner, invoke.method, null);
            }
            foreach (Component c in Live().ToArray()) c.EngineUpdate();
            RunRoutines();
            SendAll("LateUpdate");
            GUILayout.BeginFrame();
            SendAll("OnGUI");
            GUILayout.EndFrame();
            endOfFrame = true;
            RunRoutines();
            endOfFrame = false;
            FlushDestroys();
        }

        /// <summary>Runs frames of the given length for a number of seconds.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step / 2; t += step) Step(step);
        }

        /// <summary>Sends OnApplicationPause, as the device does when the game goes to the background.</summary>
        public static void Pause(bool paused)
        {
            foreach (Behaviour b in Behaviours().ToArray()) Send(b, "OnApplicationPause", paused);
        }

        /// <summary>Keeps an object out of the scene, as a prefab: not updated, not found, only instantiated.
        /// Call it before adding the components.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Clears all of the engine's state for the next test.</summary>
        public static void Reset()
        {
            pendingDestroy.AddRange(objects);
            unloading = true;
            FlushDestroys();
            unloading = false;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Physics.contacts.Clear();
            SceneManagement.SceneManager.activeScene = "";
            Application.Reset();
            Analytics.Analytics.events.Clear();
            AndroidJavaObject.calls.Clear();
        }

        static IEnumerable<Component> Live()
        {
            return objects.ToArray().Where(o => o.activeInHierarchy && !o.destroyed).SelectMany(o => o.components.ToArray()).Where(c => c.alive);
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return Live().OfType<Behaviour>().Where(b => b.enabled && b.awoken);
        }

        static void RunStarts()
        {
            Behaviour[] pending;
            while ((pending = Behaviours().Where(b => !b.started).ToArray()).Length > 0)
                foreach (Behaviour b in pending)
                {
                    b.started = true;
                    MethodInfo start = FindMethod(b.GetType(), "Start");
                    if (start == null) continue;
                    if (start.ReturnType == typeof(IEnumerator)) StartRoutine((MonoBehaviour)b, (IEnumerator)Call(b, start, null));
                    else Call(b, start, null);
                }
        }

        static void SendAll(string message)
        {
            foreach (Behaviour b in Behaviours().ToArray())
                if (b.alive && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>Finds a message or method by name, public or private, on the class or a base class.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod);
            return methods[(type, name)] = found;
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m != null) Call(c, m, m.GetParameters().Length == 0 ? null : args);
        }

        /// <summary>An exception in a script is logged and the frame goes on, as in the engine.</summary>
        static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
            if (b.alive && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        /// <summary>Sends Awake, OnEnable or OnDisable down a hierarchy that has just turned on or off.</summary>
        internal static void Activate(GameObject go, bool on)
        {
            if (!go.inScene || (on && !go.activeSelf)) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b)) continue;
                if (on && !b.awoken) Awaken(b);
                else if (b.awoken && b.enabled) Send(b, on ? "OnEnable" : "OnDisable");
                if (!on && b is MonoBehaviour mb) StopRoutines(mb);
            }
            foreach (Transform child in go.transform) if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        /// <summary>Without a method name, all of the owner's.</summary>
        internal static void StopRoutines(MonoBehaviour owner, string method = null)
        {
            foreach (Coroutine c in routines.Where(c => c.owner == (object)owner && (method == null || c.method == method))) c.done = true;
        }

        static void RunRoutines()
        {
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && c.owner.alive && c.owner.gameObject.activeInHierarchy) Advance(c);
            routines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WaitForEndOfFrame _: return endOfFrame && Time.frameCount >= c.resumeFrame;
                case WWW www: return www.isDone;
                case Coroutine other: return other.done;
                default: return Time.frameCount > c.frameYielded;
            }
        }

        static void Advance(Coroutine c)
        {
            while (!c.done && Ready(c))
            {
                c.wait = null;
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    c.done = true;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.wait = top.Current ?? NextFrame;
                c.frameYielded = Time.frameCount;
                if (top.Current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                // Yielded at the end of a frame, it waits for the end of the next one.
                c.resumeFrame = Time.frameCount + (endOfFrame ? 1 : 0);
            }
        }

        static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c)
                {
                    c.destroyed = true;
                    if (c is Behaviour b && b.awoken) Send(c, "OnDestroy");
                    c.gameObject.components.Remove(c);
                }
                else o.destroyed = true;
            }
        }

        static void DestroyNow(GameObject go)
        {
            foreach (Transform child in go.transform.Cast<Transform>().ToArray()) DestroyNow(child.gameObject);
            bool active = go.activeInHierarchy;
            go.destroyed = true;
            foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => b.awoken))
            {
                if (active && b.enabled) Send(b, "OnDisable");
                Send(b, "OnDestroy");
                if (b is MonoBehaviour mb) StopRoutines(mb);
            }
            go.transform.SetParentLocal(null);
            objects.Remove(go);
        }

        /// <summary>Destroys every object that DontDestroyOnLoad did not keep.</summary>
        internal static void LoadScene()
        {
            pendingDestroy.AddRange(objects.Where(o => o.transform.parent == null && !o.kept));
            unloading = true;
            FlushDestroys();
            unloading = false;
            Time.timeSinceLevelLoad = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Returns deltaTime as it is, while the engine smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;

        internal static void Reset()
        {
            deltaTime = time = fixedTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
            frameCount = 0;
            timeScale = 1;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int frameYielded, resumeFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        /// <summary>False while the scene's objects are destroyed on a load or at the end.</summary>
        public bool isLoaded;
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        /// <summary>
        /// isLoaded is left false here, while the engine reports the active scene as loaded.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = activeScene }; }

        /// <summary>
        /// The old objects are destroyed within this call, while the engine finishes a scene load
        /// on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene();
            activeScene = sceneName;
        }
    }
}
