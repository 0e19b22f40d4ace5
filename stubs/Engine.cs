// Stand-in for the Unity engine: its objects, components, statics and the frame loop that runs
// the scripts. Plain: only the members the game and the example call; no rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's part: scenes in build order, the frame loop, events and the event log.</summary>
    public static class Engine
    {
        public static readonly List<string> log = new List<string>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        static (string name, Action build)[] scenes;
        static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static double clock;
        internal static int level, pending = -1;

        internal static string SceneName(int index) => scenes[index].name;
        internal static int SceneIndex(string name) => Array.FindIndex(scenes, s => s.name == name);

        /// <summary>Registers the scenes in build order and loads the first.</summary>
        public static void Begin(params (string name, Action build)[] buildOrder)
        {
            scenes = buildOrder;
            log.Clear();
            quit = false;
            Time.timeScale = 1f;
            Load(0);
        }

        static void Load(int index)
        {
            objects.Clear();
            invokes.Clear();
            level = index;
            pending = -1;
            Log("scene " + scenes[index].name);
            scenes[index].build();
        }

        /// <summary>Every outward effect is one line here, printed as it happens.</summary>
        public static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Any object of the scene by name, active or not.</summary>
        public static GameObject Find(string name) => objects.Find(o => o.name == name);

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        /// <summary>One frame; events (clicks, collisions) come after the Start calls, before Update.</summary>
        public static void Frame(Action events = null)
        {
            foreach (var b in Running().Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            events?.Invoke();
            foreach (var b in Running().ToList())
                Call(b, "Update");
            // Each frame lasts a fixed 1/60 s scaled by timeScale, unlike Unity, where it is the
            // measured frame time. Physics then runs once after Update rather than in FixedUpdate
            // steps.
            clock += Time.deltaTime;
            Predicate<(MonoBehaviour, string, double due)> isDue = i => i.due <= clock + 1e-6;
            var due = invokes.FindAll(isDue);
            invokes.RemoveAll(isDue);
            foreach (var i in due.OrderBy(i => i.due))
                Call(i.behaviour, i.method);
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null))
            {
                if (body.constraints == RigidbodyConstraints.FreezeAll)
                {
                    body.velocity = Vector3.zero;
                    continue;
                }
                if (body.useGravity)
                    body.velocity.y -= 9.81f * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            if (pending >= 0)
                Load(pending);
            Input.keyDown = Input.keyUp = KeyCode.None;
            Input.fireDown = Input.fireUp = false;
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float delay) => invokes.Add((behaviour, method, clock + delay));

        static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        static bool Touchable(GameObject o) => o != null && o.activeInHierarchy && o.GetComponent<Collider>() is Collider c && c.enabled;

        /// <summary>A collision of a and b: OnCollisionEnter on both sides.</summary>
        public static void Collide(GameObject a, GameObject b) => Send(a, b, "OnCollisionEnter", o => new Collision { gameObject = o });

        /// <summary>a leaves trigger b: OnTriggerExit on both sides.</summary>
        public static void Leave(GameObject a, GameObject b) => Send(a, b, "OnTriggerExit", o => o.GetComponent<Collider>());

        static void Send(GameObject a, GameObject b, string message, Func<GameObject, object> other)
        {
            if (!Touchable(a) || !Touchable(b))
                return;
            // Messages go to every script of both objects, with no Rigidbody needed, unlike Unity,
            // which requires one on at least one side.
            foreach (var m in a.components.OfType<MonoBehaviour>())
                Call(m, message, other(b));
            foreach (var m in b.components.OfType<MonoBehaviour>())
                Call(m, message, other(a));
        }
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Only null is false here, unlike Unity, where a destroyed object also compares false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Runs no Awake or OnEnable, unlike Unity's AddComponent; Start waits for the next Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        /// <summary>
        /// Writes to standard error, where Unity sends it to its console log.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Log("play " + gameObject.name);
        public void Stop() => Engine.Log("stop " + gameObject.name);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Log("sound " + clip.name);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.level;
        public static string loadedLevelName => Engine.SceneName(Engine.level);
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void LoadLevel(string name) => Engine.pending = Engine.SceneIndex(name);
        public static void OpenURL(string url) => Engine.Log("url " + url);

        public static void Quit()
        {
            Engine.Log("quit");
            Engine.quit = true;
        }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();
        /// <summary>
        /// Only int values exist here; Unity's PlayerPrefs also stores floats and strings.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => saved.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode { None, Escape }

    /// <summary>This frame's input, set by the example before the frame and cleared after it.</summary>
    public static class Input
    {
        public static KeyCode keyDown, keyUp;
        public static bool fireDown, fireUp;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static bool GetKeyUp(KeyCode key) => key == keyUp;
        public static bool GetButtonDown(string button) => button == "Fire1" && fireDown;
        public static bool GetButtonUp(string button) => button == "Fire1" && fireUp;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    /// <summary>The project's layers: the engine's built-in ones and the game's "stop" at 8.</summary>
    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "stop" };
        public static int NameToLayer(string name) => Array.IndexOf(layers, name);
        public static int GetMask(params string[] names) => names.Sum(n => 1 << NameToLayer(n));
    }
}
