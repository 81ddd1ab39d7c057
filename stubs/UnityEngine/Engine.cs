// Stand-in for the Unity engine: the frame loop that Unity runs for the scripts, with time,
// input, Invoke, coroutines, scene loads and PlayerPrefs. Engine is the host's part (Unity's
// player loop); it has no counterpart in UnityEngine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending { public MonoBehaviour target; public string method; public double due; }

        internal const float FixedStep = 0.02f;
        const double Epsilon = 1e-5;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double clock, realTime;
        static double fixedTime;
        static int frame;

        // One frame of deltaTime seconds.
        public static void Step(float deltaTime)
        {
            frame++;
            Time.unscaledDeltaTime = deltaTime;
            // deltaTime has no cap in this stub, while Unity limits it to Time.maximumDeltaTime.
            Time.deltaTime = deltaTime * Time.timeScale;
            clock += Time.deltaTime;
            realTime += deltaTime;
            Time.time = (float)clock;

            foreach (var p in invokes.Where(p => p.due <= clock + Epsilon).OrderBy(p => p.due).ToList())
            {
                if (!invokes.Remove(p) || p.target.destroyed) continue;
                var m = Find(p.target.GetType(), p.method);
                if (m == null) Debug.Log("Trying to Invoke method: " + p.target.GetType().Name + "." + p.method + " couldn't be called.");
                else Call(p.target, m, null);
            }
            // Coroutines resume here before Update; Unity resumes those waiting on yield null or
            // WaitForSeconds after Update.
            foreach (var r in routines.ToList())
                if (!r.done && !(r.wait is WaitForEndOfFrame) && r.frame < frame && clock + Epsilon >= r.due) Resume(r);

            foreach (var b in Live()) if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
            Each("Update");
            // FixedUpdate and the physics step run after Update here, while Unity runs them before
            // Update. Time.deltaTime also keeps the frame's value inside FixedUpdate instead of
            // the fixed step Unity gives there.
            fixedTime += Time.deltaTime;
            while (fixedTime + Epsilon >= FixedStep)
            {
                fixedTime -= FixedStep;
                Each("FixedUpdate");
                Physics.Step();
            }
            Each("LateUpdate");

            foreach (var r in routines.ToList()) if (!r.done && r.wait is WaitForEndOfFrame) Resume(r);
            routines.RemoveAll(r => r.done);
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue) DestroyNow(o);
            SceneManager.Load();
            Input.keys.Clear();
        }

        // Frames of 1/60 s for the given seconds.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60 - 0.001); i > 0; i--) Step(1f / 60);
        }

        // Empties the scene and sets time, input and PlayerPrefs back (between tests).
        public static void Reset()
        {
            DestroyScene(true);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroyQueue.Clear();
            Physics.contacts.Clear();
            clock = realTime = fixedTime = 0;
            frame = 0;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1;
            Input.keys.Clear();
            Input.axes.Clear();
            PlayerPrefs.values.Clear();
            SceneManager.Reset();
        }

        // The host's input: a key is down for the next frame; an axis holds until it is set again.
        public static void PressKey(KeyCode key) => Input.keys.Add(key);
        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        static List<Behaviour> Live() => objects.ToList().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.live).ToList();

        static void Each(string message)
        {
            foreach (var b in Live()) if (b.live && b.started) Send(b, message);
        }

        // The most derived declaration of a message, private ones too.
        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            MethodInfo m = null;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Send(Component target, string message, object arg = null)
        {
            var m = Find(target.GetType(), message);
            if (m != null) Call(target, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        static void LogException(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Coroutine { owner = owner, body = body, name = name };
            routines.Add(r);
            Resume(r);
            return r;
        }

        static void Resume(Coroutine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { r.done = true; return; }
            r.wait = r.body.Current;
            r.frame = frame;
            // A yielded Coroutine, or any value other than WaitForSeconds, resumes on the next
            // frame here; Unity waits for a yielded Coroutine to finish.
            r.due = clock + (r.wait is WaitForSeconds w ? w.seconds : 0);
        }

        internal static IEnumerable<Object> Active(Type type)
        {
            var active = objects.Where(g => g.activeInHierarchy);
            return type == typeof(GameObject) ? active : active.SelectMany(g => g.components).Where(type.IsInstanceOfType);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) DestroyNow(c);
                g.destroyed = true;
                objects.Remove(g);
                g.transform.parent?.children.Remove(g.transform);
                return;
            }
            // No OnDestroy message is sent in this stub, unlike Unity, which sends it to destroyed
            // scripts that had awoken.
            if (o is Behaviour b) b.Deactivate();
            o.destroyed = true;
            if (!(o is Transform)) ((Component)o).gameObject.components.Remove((Component)o);
        }

        // A scene load keeps the objects marked DontDestroyOnLoad or HideAndDontSave; Reset takes them too.
        internal static void DestroyScene(bool all = false)
        {
            foreach (var g in objects.ToList()) if (g.transform.parent == null && (all || !g.kept && g.hideFlags != HideFlags.HideAndDontSave)) DestroyNow(g);
        }

        // Unity's serializer never leaves a serialized string, array, list or [Serializable] class null.
        internal static void InitSerialized(object o, int depth)
        {
            for (var t = o.GetType(); depth < 8 && t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.GetValue(o) != null) continue;
                    var ft = f.FieldType;
                    object v = null;
                    if (ft == typeof(string)) v = "";
                    else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                    else if (ft.IsClass && !ft.IsAbstract && ft.Assembly != typeof(object).Assembly && ft.IsDefined(typeof(SerializableAttribute), false)
                        && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        v = Activator.CreateInstance(ft);
                        InitSerialized(v, depth + 1);
                    }
                    if (v != null) f.SetValue(o, v);
                }
        }

        // Instantiate: a copy of the object, its components' fields and its children; references
        // inside the copied hierarchy point at the copies.
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            foreach (var pair in map) if (pair.Key is GameObject g) ((GameObject)pair.Value).activeSelf = g.activeSelf;
            if (copy.activeInHierarchy) copy.Propagate(true);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = false };
            map[original] = copy;
            foreach (var c in original.components)
            {
                var d = c is Transform ? (c is RectTransform ? copy.AddComponent<RectTransform>() : copy.transform) : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) { d.gameObject = copy; copy.components.Add(d); }
                map[c] = d;
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            if (parent != null) copy.transform.Attach(parent);
            foreach (var child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            object Remap(object v) => v != null && map.TryGetValue(v, out var m) ? m : v;
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            // Every field is copied, private ones without SerializeField too, while Unity's
            // Instantiate copies only serialized fields.
            for (var t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(from);
                    if (v is Array a && !(v is byte[]))
                    {
                        var arr = (Array)a.Clone();
                        for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i)), i);
                        v = arr;
                    }
                    f.SetValue(to, Remap(v));
                }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// An axis never set gives 0 here, while Unity throws for an axis not set up in its Input
        /// Manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        // No renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, and only in memory, so Reset and each new run start empty; Unity's
        /// PlayerPrefs also store floats and strings and keep them on disk.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string name;
        internal object wait;
        internal double due;
        internal int frame;
        internal bool done;
    }

    public static class Application
    {
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    // Scenes are not written: a load empties the scene at the end of the frame and the host
    // builds the new scene's objects on sceneLoaded.
    public static class SceneManager
    {
        static Scene active = new Scene { name = "", buildIndex = 0 };
        static Scene? pending;
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// A load by name gives buildIndex -1 and a load by index gives an empty name here; Unity
        /// fills in both from the build settings.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = new Scene { name = sceneName, buildIndex = -1 };
        public static void LoadScene(int sceneBuildIndex) => pending = new Scene { name = "", buildIndex = sceneBuildIndex };
        public static Scene GetActiveScene() => active;

        internal static void Load()
        {
            if (!(pending is Scene next)) return;
            pending = null;
            Engine.DestroyScene();
            active = next;
            sceneLoaded?.Invoke(next, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene { name = "", buildIndex = 0 };
            pending = null;
            sceneLoaded = null;
        }
    }
}
