// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): only the
// members the game's scripts call, doing the engine's part for them. Nothing is drawn or heard.
// Scenes and prefabs are not files: the host registers scene builders and prefabs with Engine, then
// drives frames, keys and 2D triggers through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject is copied in this stub; Unity also takes a component, copies its
            // object and returns the copy's matching component.
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            return (T)(Object)Engine.Clone(original as GameObject);
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once here and sends no OnDestroy; Unity delays destruction until the
            // end of the current frame and calls OnDestroy.
            if (obj is Component c) Engine.RemoveComponent(c);
            else if (obj is GameObject go) Engine.DestroyObject(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        internal object CloneShallow() => MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed, kept, asset;
        public bool activeSelf { get; internal set; } = true;
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsAsset => asset || (transform.parent != null && transform.parent.gameObject.IsAsset);

        public void SetActive(bool value) => Engine.Transition(this, () => activeSelf = value);

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.building && !IsAsset && activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path of names separated by
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && !o.IsAsset && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Sums parent offsets only, so a parent's scale or rotation never changes a child's
            // world position here, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Engine.Transition(gameObject, () =>
            {
                parent?.children.Remove(this);
                parent = newParent;
                newParent?.children.Add(this);
            });
            position = world;
        }

        public Transform Find(string n) => children.FirstOrDefault(t => t.gameObject.name == n);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awakened, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awakened && gameObject.activeInHierarchy && !Engine.building)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Engine.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.name == methodName)) c.done = true;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal float wait;
        internal Coroutine waitingOn;
        internal bool done;
        internal int steppedFrame;
    }

    /// <summary>The engine's loop: scenes, prefabs, lifecycle calls, coroutines, input and triggers.</summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        internal static bool building, inFrame;
        internal static string activeScene = "", pendingScene;
        public static int frameCount;
        public static bool quit;

        /// <summary>Registers a prefab under its Resources path; it stays an asset and never runs.</summary>
        public static GameObject Prefab(string path, GameObject go)
        {
            go.asset = true;
            prefabs[path] = go;
            return go;
        }

        public static void LoadScene(string scene)
        {
            // A load asked for during Frame waits until that frame ends, but one asked for outside
            // a frame happens at once; Unity loads the scene in the next frame.
            if (inFrame) { pendingScene = scene; return; }
            foreach (GameObject go in objects.ToList())
                if (go.transform.parent == null && !go.kept && !go.IsAsset) DestroyObject(go);
            activeScene = scene;
            building = true;
            List<GameObject> before = objects.ToList();
            try { scenes[scene](); }
            finally { building = false; }
            AwakenNew(objects.Except(before).ToList());
        }

        /// <summary>Awake and OnEnable for what a load or an Instantiate brought to life.</summary>
        static void AwakenNew(List<GameObject> list)
        {
            foreach (GameObject go in list)
                if (!go.IsAsset && go.activeInHierarchy)
                    foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => !b.awakened).ToList()) Awaken(b);
        }

        public static void HoldKey(KeyCode key, bool down)
        {
            if (down) heldKeys.Add(key); else heldKeys.Remove(key);
        }

        internal static bool IsHeld(KeyCode key) => heldKeys.Contains(key);

        /// <summary>Reports that the trigger collider on hand entered the collider on other.</summary>
        public static void Trigger(GameObject hand, GameObject other)
        {
            RunStarts();
            // Only the behaviours on hand get the message; Unity sends OnTriggerEnter2D to the
            // scripts on both objects.
            foreach (Behaviour b in hand.components.OfType<Behaviour>().ToList())
                Call(b, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }

        /// <summary>One frame lasting seconds of unscaled time.</summary>
        public static void Frame(float seconds)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            try
            {
                RunStarts();
                // Only Update runs each frame; LateUpdate and FixedUpdate, which Unity also calls,
                // are never called here.
                foreach (Behaviour b in Live().Where(b => b.started).ToList())
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
                foreach (Coroutine c in coroutines.ToList()) Resume(c);
                coroutines.RemoveAll(c => c.done);
            }
            finally { inFrame = false; }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        static IEnumerable<Behaviour> Live() =>
            objects.Where(o => !o.IsAsset && o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>());

        static void RunStarts()
        {
            foreach (Behaviour b in Live().Where(b => b.awakened && !b.started && b.enabled).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.awakened)
            {
                b.awakened = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Call(Behaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            // Outside Frame an exception thrown by a message reaches the host's caller; Unity logs
            // it and carries on.
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) when (inFrame)
            {
                Debug.Log("Exception in " + b.GetType().Name + "." + method + ": " + e.InnerException);
            }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>Runs change, then gives OnEnable/OnDisable to what it activated or deactivated.</summary>
        internal static void Transition(GameObject root, Action change)
        {
            List<GameObject> tree = Tree(root).ToList();
            Dictionary<GameObject, bool> was = tree.ToDictionary(o => o, o => o.activeInHierarchy);
            change();
            if (building || root.IsAsset) return;
            foreach (GameObject go in tree)
            {
                bool now = go.activeInHierarchy;
                if (now == was[go]) continue;
                foreach (Component c in go.components.ToList())
                {
                    if (now) Awaken(c);
                    else if (c is Behaviour b && b.awakened && b.enabled) Call(b, "OnDisable");
                }
                if (!now) foreach (Coroutine c in coroutines.Where(c => c.owner.gameObject == go)) c.done = true;
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        internal static void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.awakened && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
            c.gameObject.components.Remove(c);
            foreach (Coroutine co in coroutines.Where(co => co.owner == c)) co.done = true;
        }

        internal static void DestroyObject(GameObject go)
        {
            go.SetActive(false);
            go.transform.parent?.children.Remove(go.transform);
            foreach (GameObject o in Tree(go).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try { copy = CloneTree(original, null, map); }
            finally { building = wasBuilding; }
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(c, mapped);
            if (!building) AwakenNew(Tree(copy).ToList());
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { layer = src.layer, activeSelf = src.activeSelf };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                var copy = (Component)c.CloneShallow();
                copy.gameObject = go;
                if (copy is Behaviour b) { b.awakened = false; b.started = false; }
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (c.done || c.steppedFrame == frameCount) return;
            if (c.waitingOn != null)
            {
                if (!c.waitingOn.done) return;
                c.waitingOn = null;
            }
            else if (c.wait > 0)
            {
                c.wait -= Time.deltaTime;
                if (c.wait > 1e-5f) return;
            }
            try { Step(c); }
            catch (Exception e) when (inFrame)
            {
                c.done = true;
                Debug.Log("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
            }
        }

        static void Step(Coroutine c)
        {
            c.steppedFrame = frameCount;
            c.wait = 0;
            if (!c.routine.MoveNext()) { c.done = true; return; }
            if (c.routine.Current is WaitForSeconds w) c.wait = w.seconds;
            else if (c.routine.Current is Coroutine inner) c.waitingOn = inner;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Debug
    {
        public static List<string> logs = new List<string>();
        public static void Log(object message)
        {
            logs.Add(message + "");
            Console.Error.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the values are kept in: PLAYERPREFS_FILE, or one under the home folder.</summary>
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "playerprefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return values;
        }

        static void Write()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values().TryGetValue(key, out string v) && v.StartsWith("i") ? int.Parse(v.Substring(1)) : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Values().TryGetValue(key, out string v) && v.StartsWith("s") ? v.Substring(1) : defaultValue;

        /// <summary>
        /// Each set rewrites the whole file; Unity keeps changes in memory until PlayerPrefs.Save
        /// or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Values()[key] = "i" + value; Write(); }
        public static void SetString(string key, string value) { Values()[key] = "s" + value; Write(); }
        public static void DeleteAll() { Values().Clear(); Write(); }
    }

    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Reads the Resources folder beside the build; a prefab comes from Engine.prefabs.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
                return Engine.prefabs.TryGetValue(path, out GameObject go) ? go as T : null;
            if (loaded.TryGetValue(typeof(T).Name + path, out Object o)) return o as T;
            string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).FirstOrDefault(f => System.IO.Path.GetFileNameWithoutExtension(f) == System.IO.Path.GetFileName(path))
                : null;
            if (file == null) return null;
            // Only TextAsset and AudioClip are made; any other type, such as Sprite, gives null
            // here, while Unity loads it.
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) }
                : typeof(T) == typeof(AudioClip) ? new AudioClip() : null;
            if (asset != null) asset.name = System.IO.Path.GetFileName(path);
            loaded[typeof(T).Name + path] = asset;
            return asset as T;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>Every clip given to PlayOneShot, in order.</summary>
        public List<AudioClip> oneShots = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true from here on, since no clip ever ends; in Unity it turns false once
        /// the clip finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource plays " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            oneShots.Add(clip);
            Debug.Log("AudioSource plays once " + clip?.name);
        }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public static class Screen
    {
        /// <summary>
        /// Fixed values in this stub; Unity reports the actual screen's size in pixels and its dpi.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 480;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum SystemLanguage { English, Korean, Unknown }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>Follows the machine's locale, as LANG names it.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("ko") ? SystemLanguage.Korean : lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Only logs here; Unity opens the address in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            // Only sets Engine.quit, so the host decides when to stop; Unity shuts the player
            // down.
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.IsHeld(key);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>Game services: sign-in is not rebuilt; what is reported and shown is kept.</summary>
    public static class Social
    {
        public static List<string> reported = new List<string>();
        public static List<string> shown = new List<string>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            // Reports succeed here with no sign-in; Unity passes false to the callback when the
            // report fails.
            reported.Add(board + " " + score);
            Debug.Log("Social score reported: " + board + " " + score);
            callback?.Invoke(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reported.Add(achievementID + " " + progress);
            Debug.Log("Social achievement reported: " + achievementID + " " + progress);
            callback?.Invoke(true);
        }

        /// <summary>
        /// Nothing is shown here; the name is only recorded in shown, while Unity opens the
        /// platform's screen.
        /// </summary>
        public static void ShowLeaderboardUI() => Show("leaderboards");
        public static void ShowAchievementsUI() => Show("achievements");

        static void Show(string board)
        {
            shown.Add(board);
            Debug.Log("Social shows the " + board);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    // HeyZapInit names this namespace in a using; none of its types is used.
    internal static class Placeholder { }
}
