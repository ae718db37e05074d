// Stand-in for the engine (UnityEngine, UnityEngine.SceneManagement): only the members that the
// game's scripts and its host call. It renders nothing; it writes one line to the console when an
// animator is triggered or plays an animation, when a sound plays, on Debug.Log and when a scene
// loads. EngineHost is the host's side: build a scene, run a frame, begin a fresh world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        // For the host: the panel this object lies on; it is active only while that panel is.
        public GameObject parent;
        internal bool keep;
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            EngineHost.Wake();
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            EngineHost.Wake();
            return c;
        }

        public static GameObject Find(string name)
        {
            return EngineHost.objects.Find(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineHost.objects.Find(o => o.activeInHierarchy && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.Resume(new EngineHost.Routine { owner = this, body = routine });
        }
    }

    public class WaitForSecondsRealtime
    {
        public float waitTime;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class RectTransform : Component
    {
        public Vector3 localPosition;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
            Console.WriteLine("[anim] " + gameObject.name + " " + stateName);
        }

        public void SetTrigger(string name)
        {
            Console.WriteLine("[anim] " + gameObject.name + " " + name);
        }
    }

    // A disabled or silent source plays nothing and prints nothing.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;

        public void Play()
        {
            if (enabled && volume > 0) Console.WriteLine("[sound] " + gameObject.name);
        }

        public void Stop()
        {
        }
    }

    // A clip made in code; the game's button sounds are blank placeholders (missing art).
    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        // The host sets it to take the network down or up.
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    // The host's side of the engine: the world, the simulated clock, frames and scene loads.
    public static class EngineHost
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double clock;
        static int frame;
        static bool building;
        static string pending;

        // Builds the objects of the scene of that name; set by the host.
        public static Action<string> BuildScene;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        // How many scenes have loaded since the world began.
        public static int Loads { get; private set; }

        public static void NewWorld()
        {
            objects.Clear();
            routines.Clear();
            clock = 0;
            frame = 0;
            pending = null;
            Loads = 0;
            PlayerPrefs.prefs.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            SocialPlatforms.GameCenter.GameCenterPlatform.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
        }

        // Destroys every object not marked DontDestroyOnLoad, then builds the scene.
        public static void Load(string scene)
        {
            pending = null;
            objects.RemoveAll(o => !o.keep);
            routines.RemoveAll(r => !r.owner.gameObject.keep);
            Loads++;
            Console.WriteLine("[scene] " + scene);
            building = true;
            BuildScene(scene);
            building = false;
            Wake();
        }

        internal static void Request(string scene)
        {
            pending = scene;
        }

        // Awake runs once, when a script's object is first active (after the whole scene is built).
        internal static void Wake()
        {
            if (building) return;
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                        if (c is MonoBehaviour s && !s.awoken)
                        {
                            s.awoken = true;
                            s.Call("Awake");
                        }
        }

        public static void Frame(float seconds)
        {
            clock += seconds;
            frame++;
            Time.deltaTime = seconds;
            Wake();
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
                foreach (Component c in o.components)
                    if (c is MonoBehaviour s) scripts.Add(s);
            foreach (MonoBehaviour s in scripts)
                if (Runs(s) && !s.started)
                {
                    s.started = true;
                    s.Call("Start");
                }
            foreach (MonoBehaviour s in scripts)
                if (Runs(s) && s.started) s.Call("Update");
            foreach (Routine r in routines.ToArray())
                if (r.frame < frame && r.until <= clock + 1e-6 && routines.Remove(r)) Resume(r);
            if (pending != null) Load(pending);
        }

        static bool Runs(MonoBehaviour s)
        {
            return s.enabled && s.gameObject.activeInHierarchy;
        }

        // Runs the body up to its next yield: null waits a frame, WaitForSecondsRealtime its time.
        internal static void Resume(Routine r)
        {
            if (!r.body.MoveNext()) return;
            WaitForSecondsRealtime wait = r.body.Current as WaitForSecondsRealtime;
            r.until = clock + (wait == null ? 0 : wait.waitTime);
            r.frame = frame;
            routines.Add(r);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            EngineHost.Request(sceneName);
        }
    }
}

namespace UnityEngine.Networking
{
    // Only so that the game's using resolves; nothing in it is called.
    public class UnityWebRequest
    {
    }
}
