// Stand-in for Unity (UnityEngine): the player that a host drives. It builds the scenes that the host
// registers, runs the frame loop (Awake, Start, FixedUpdate with 2D triggers, Update, Invoke) and takes
// the host's input; with Time, SceneManager, Application, Input, PlayerPrefs, Resources and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static bool building;
        internal static string pending;
        internal static double clock, fixedClock;

        public static string scene { get; private set; }
        public static bool quit { get; internal set; }
        public static IEnumerable<GameObject> activeObjects => objects.Where(o => o.activeInHierarchy && o.hideFlags == HideFlags.None);

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // Destroys everything, kept objects too, and starts the clock again.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList())
            {
                o.Remove();
            }
            invokes.Clear();
            touching.Clear();
            pending = null;
            quit = false;
            clock = fixedClock = 0;
            Application.targetFrameRate = -1;
        }

        // Destroys what DontDestroyOnLoad doesn't keep, builds the scene, then wakes it.
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject o in objects.Where(o => !o.transform.root.gameObject.kept).ToList())
            {
                o.Remove();
            }
            scene = name;
            Debug.Log("scene " + name);
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            Wake();
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Wake()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
        }

        static void StartPending()
        {
            Wake();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                b.Send("Start");
            }
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.Send(message);
                }
            }
        }

        public static void Frame()
        {
            double dt = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            StartPending();
            for (; fixedClock + 0.02 <= clock + dt + 1e-9; fixedClock += 0.02)
            {
                Time.deltaTime = 0.02f;
                SendAll("FixedUpdate");
                Triggers();
            }
            clock += dt;
            // Frames are a fixed step, 1/targetFrameRate or 1/30 s when unset, rather than Unity's
            // measured frame time.
            Time.deltaTime = (float)dt;
            StartPending();
            SendAll("Update");
            foreach (var due in invokes.Where(i => i.time <= clock + 1e-6).ToList())
            {
                invokes.Remove(due);
                due.target.Send(due.method);
            }
            Input.Clear();
            if (pending != null)
            {
                string next = pending;
                pending = null;
                Load(next);
                // The new scene's Start runs before any input reaches it, as before Unity's next frame.
                StartPending();
            }
        }

        public static void Wait(double seconds)
        {
            for (double end = clock + seconds - 1e-6; clock < end && !quit;)
            {
                Frame();
            }
        }

        // A touch on Android, a mouse click elsewhere: down for a frame, then up.
        public static void Tap()
        {
            Input.touch = TouchPhase.Began;
            Input.down = true;
            Frame();
            Input.touch = TouchPhase.Ended;
            Input.up = true;
            Frame();
        }

        public static void Back()
        {
            Input.key = KeyCode.Escape;
            Frame();
        }

        // Clicks the active button of that name; false when there is none.
        public static bool Click(string name)
        {
            UI.Button button = activeObjects.Where(o => o.name == name).Select(o => o.GetComponent<UI.Button>()).FirstOrDefault(b => b != null);
            if (button == null)
            {
                return false;
            }
            if (button.enabled)
            {
                button.onClick.Invoke();
            }
            Frame();
            return true;
        }

        // After each fixed step: colliders whose polygons begin to overlap get OnTriggerEnter2D.
        static void Triggers()
        {
            // Only enabled polygon colliders are tested, with no isTrigger or Rigidbody2D check,
            // and only OnTriggerEnter2D is sent. Unity needs a trigger and a body and also sends
            // Stay and Exit.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<PolygonCollider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Overlap(colliders[i].World(), colliders[j].World()))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
            touching = now;
        }

        // Separating axis test; the polygons are convex.
        static bool Overlap(Vector3[] a, Vector3[] b) => !Separated(a, b) && !Separated(b, a);

        static bool Separated(Vector3[] a, Vector3[] b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                Vector3 p = a[i], q = a[(i + 1) % a.Length];
                Func<Vector3, float> along = v => v.x * (q.y - p.y) + v.y * (p.x - q.x);
                if (a.Max(along) < b.Min(along) || b.Max(along) < a.Min(along))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Player.clock;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static TouchPhase? touch;
        internal static bool down, up;
        internal static KeyCode? key;

        public static int touchCount => touch.HasValue ? 1 : 0;
        public static Touch GetTouch(int index) => new Touch { phase = touch.Value };
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode k) => key == k;

        internal static void Clear()
        {
            touch = null;
            down = up = false;
            key = null;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // Android, the game's platform, unless UNITY_PLATFORM names another.
        public static RuntimePlatform platform =>
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.Android;

        public static NetworkReachability internetReachability =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>
        /// Unity ends the application here; this stub only raises a flag that Wait checks.
        /// </summary>
        public static void Quit() { Player.quit = true; }
    }

    // Held in memory, and written through to the file that the host names in path.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static string path
        {
            get => file;
            set
            {
                file = value;
                values.Clear();
                foreach (string line in File.Exists(value) ? File.ReadAllLines(value) : new string[0])
                {
                    string[] kv = line.Split('=');
                    values[kv[0]] = int.Parse(kv[1]);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Every change is written to the file at once, unlike Unity, which keeps changes until
            // Save or quit.
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
            }
        }
    }

    // Loads from the Resources folder beside the assembly: a .png is a Sprite, an .xml a TextAsset.
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path);
            Object found = File.Exists(file + ".png") ? new Sprite()
                : File.Exists(file + ".xml") ? new TextAsset(File.ReadAllText(file + ".xml")) : null;
            if (found == null || !systemTypeInstance.IsInstanceOfType(found))
            {
                return null;
            }
            found.name = Path.GetFileName(path);
            return found;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { Player.pending = sceneName; }
    }
}
