// Stand-in for the Unity engine's object model (UnityEngine, UnityEngine.SceneManagement): game objects,
// components, script messages, Invoke, coroutines and scene loading, written from the scripts' calls. Engine is
// the stand-in's own frame driver, not Unity API: the start and the tests run frames with it in place of the
// engine's player loop. Not a rebuilt engine: nothing is drawn, heard or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys at once here; Unity waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            // Walks up and keeps the root here; Unity applies this only to root objects.
            var t = target is Component c ? c.transform : ((GameObject)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() => Engine.Live().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is a tag here; Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Sends no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Created(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Active objects only, as Unity's default.
        public T[] GetComponentsInChildren<T>() => !activeInHierarchy ? new T[0]
            : components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);

        // Calls the named method, whatever its access, on each script of this object, as the engine does for the
        // Android wrapper's UnitySendMessage: a string value becomes the method's int, float or string parameter
        // (split at spaces where the method takes several), and a method without parameters is called without it.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                var method = Engine.Method(behaviour.GetType(), methodName);
                if (method == null) continue;
                received = true;
                var parameters = method.GetParameters();
                if (parameters.Length > 0 && value == null)
                {
                    Debug.Log($"SendMessage {methodName} needs a value");
                    continue;
                }
                var parts = parameters.Length > 1 ? value.ToString().Split(' ', parameters.Length) : new[] { value }.Take(parameters.Length).ToArray();
                if (parts.Length != parameters.Length)
                {
                    Debug.Log($"SendMessage {methodName} takes {parameters.Length} values");
                    continue;
                }
                try
                {
                    Engine.Call(behaviour, method, parameters.Select((p, i) => Convert.ChangeType(parts[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                }
                catch (FormatException e)
                {
                    Debug.Log($"SendMessage {methodName}: {e.Message}");
                }
            }
            if (!received) Debug.Log($"SendMessage {methodName} has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    // Position is the parent's plus the local one; rotation and eulerAngles are kept apart, as no script reads
    // one after writing the other.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// The parent's rotation and scale never move the local offset here, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.timers.Add(new Engine.Timer(this, methodName, null, time));
        public void CancelInvoke() => Engine.timers.RemoveAll(t => t.owner == this && t.method != null);
        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
        /// <summary>
        /// Returns nothing here, where Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Timer(this, null, routine, 0));
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>The stand-in's frame driver (not Unity API), for the start and the tests.</summary>
    public static class Engine
    {
        internal sealed class Timer
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly IEnumerator routine;
            internal double due;
            internal int frame;

            internal Timer(MonoBehaviour owner, string method, IEnumerator routine, float delay)
            {
                this.owner = owner;
                this.method = method;
                this.routine = routine;
                due = now + delay;
                frame = frames;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>();
        static bool building;
        static int frames;
        internal static double now;
        internal static int pending = -1;

        /// <summary>Raised once a scene is built and its scripts are awake.</summary>
        public static event Action<int> SceneLoaded;

        public static void AddScene(int index, Action build) => scenes[index] = build;

        /// <summary>Every object not destroyed, active or not.</summary>
        public static GameObject[] Objects => objects.ToArray();

        /// <summary>Runs one frame: a scene load asked between frames, 1/60 s times Time.timeScale, then due Invokes
        /// and coroutines, then a scene load asked in the frame.</summary>
        public static void Step()
        {
            if (pending >= 0) Load();
            frames++;
            // A fixed 1/60 s scaled by timeScale here; Unity measures the real frame time.
            Time.deltaTime = Time.timeScale / 60f;
            now += Time.deltaTime;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (var b in behaviours.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Message(b, "Start");
            }
            // FixedUpdate runs once a frame here; Unity runs it on its own fixed step, zero or
            // more times a frame.
            foreach (var b in behaviours) if (b.started && Runs(b)) Message(b, "FixedUpdate");
            foreach (var b in behaviours) if (b.started && Runs(b)) Message(b, "Update");
            foreach (var t in timers.ToArray())
            {
                if (t.due > now || t.frame == frames || !timers.Remove(t)) continue;
                if (t.method != null) Message(t.owner, t.method);
                else Resume(t);
            }
            Input.down.Clear();
            if (pending >= 0) Load();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step();
        }

        /// <summary>Drops every object, kept ones too, and what waits on them, and puts the device back as it starts.</summary>
        public static void Reset()
        {
            objects.Clear();
            timers.Clear();
            pending = -1;
            now = 0;
            Time.timeScale = 1;
            Input.down.Clear();
            Application.platform = RuntimePlatform.Android;
            SystemInfo.systemMemorySize = SystemInfo.Machine;
        }

        static void Load()
        {
            int index = pending;
            pending = -1;
            foreach (var o in objects.ToArray()) if (o.transform.parent == null && !o.kept) Destroy(o);
            building = true;
            scenes[index]();
            building = false;
            var awake = waking.ToArray();
            waking.Clear();
            foreach (var b in awake) Message(b, "Awake");
            SceneLoaded?.Invoke(index);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToArray();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Created(MonoBehaviour b)
        {
            if (building) waking.Add(b);
            else Message(b, "Awake");
        }

        internal static void Resume(Timer t)
        {
            if (!Call(t.owner, () => t.routine.MoveNext())) return;
            t.due = now + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            t.frame = frames;
            timers.Add(t);
        }

        internal static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                foreach (var child in o.transform.children.ToArray()) Destroy(child.gameObject);
                foreach (var c in o.components) c.destroyed = true;
                o.transform.parent = null;
                objects.Remove(o);
                timers.RemoveAll(t => t.owner.gameObject == o);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                timers.RemoveAll(t => t.owner == c);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name);
                methods[(type, name)] = method;
            }
            return method;
        }

        static void Message(MonoBehaviour b, string name)
        {
            var method = Method(b.GetType(), name);
            if (method != null) Call(b, method, null);
        }

        internal static void Call(MonoBehaviour b, MethodInfo method, object[] args) => Call(b, () => method.Invoke(b, args));

        // As the engine does, an exception in a script is logged and the game goes on.
        static bool Call(MonoBehaviour b, Func<object> call)
        {
            try
            {
                return call() is true;
            }
            catch (Exception e)
            {
                var cause = e is TargetInvocationException t ? t.InnerException : e;
                Debug.Log($"{cause.GetType().Name} in {b.GetType().Name}: {cause.Message}");
                return false;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Applied at the end of the frame by the frame driver.
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    }
}
