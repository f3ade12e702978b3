// Stand-in for the Unity player: Host is the player loop (not a Unity API) that the example drives,
// one 0.02 s frame at a time; the rest are the engine's static services the scripts call (Time,
// Input, Screen, Application, PlayerPrefs, Debug, QualitySettings, GUI, WWW) and the coroutine
// instructions they yield.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static AsyncOperation loading;
        static double now;

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<(Texture texture, Rect rect)> drawn = new List<(Texture, Rect)>();
        public static bool quit;
        public static IReadOnlyList<GameObject> Objects => objects;

        class Routine
        {
            public IEnumerator body;
            public object wait;
            public double until;
            public int frame;
        }

        /// <summary>A fresh start of the app: no scene, default time and input, no sign-in; PlayerPrefs are kept.</summary>
        public static void Boot(int width, int height)
        {
            Unload();
            scenes.Clear();
            loading = null;
            now = 0;
            quit = false;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.touching = false;
            Input.acceleration = Vector3.zero;
            Input.keyDown = null;
            Screen.width = width;
            Screen.height = height;
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.SignOutAll();
        }

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        internal static void Unload()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
        }

        /// <summary>Awake for every active behaviour of a newly built scene, in the order they were added.</summary>
        internal static void AwakeAll()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.gameObject.activeInHierarchy)
                    Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        static IEnumerable<MonoBehaviour> Live() =>
            behaviours.ToList().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy);

        public static void Frame()
        {
            Time.frameCount++;
            double step = 0.02 * Time.timeScale; // FrameTime, summed in double so timers stay exact
            now += step;
            float dt = (float)step;
            Time.time = (float)now;
            Time.deltaTime = dt;
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    if (!b.awoken)
                        Awake(b);
                    b.started = true;
                    Send(b, "Start");
                }
            // One FixedUpdate runs per frame whenever timeScale is above 0, unlike Unity, which
            // runs fixed steps by scaled elapsed time, so at timeScale 0.5 Unity runs about one
            // every two frames.
            if (Time.timeScale > 0)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Live())
                    Send(b, "FixedUpdate");
                // Only velocity moves a non-kinematic body here, with no gravity, forces or
                // collisions, unlike Unity's physics.
                foreach (GameObject o in objects.ToList())
                    foreach (Rigidbody r in o.GetComponents<Rigidbody>())
                        if (!r.isKinematic)
                            r.position += r.velocity * Time.fixedDeltaTime;
                Time.deltaTime = dt;
            }
            foreach (MonoBehaviour b in Live())
                Send(b, "Update");
            Resume(false);
            // End-of-frame coroutines resume before OnGUI here, while Unity resumes them after
            // rendering and GUI.
            Resume(true);
            drawn.Clear();
            foreach (MonoBehaviour b in Live())
                Send(b, "OnGUI");
            Input.keyDown = null;
            if (loading != null)
                SceneManager.Advance();
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && Due(r, endOfFrame))
                    Step(r);
        }

        static bool Due(Routine r, bool endOfFrame)
        {
            switch (r.wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && now + 1e-6 >= r.until;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                case WWW www when !endOfFrame:
                    www.Wait();
                    return true;
                // A yielded Coroutine also just waits one frame here, whereas Unity waits until
                // that coroutine finishes.
                default: return !endOfFrame && Time.frameCount > r.frame;
            }
        }

        internal static Coroutine StartCoroutine(IEnumerator body)
        {
            var r = new Routine { body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.body.Current;
            r.frame = Time.frameCount;
            if (r.wait is WaitForSeconds w)
                r.until = now + w.seconds;
        }

        /// <summary>Calls the named method on every behaviour of the object, private ones too, as Unity's messages do.</summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
                Send(b, message, args);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 and read-only, unlike Unity's settable fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => Host.FrameTime;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// Only Escape exists, unlike Unity's full key list.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool touching;
        internal static KeyCode? keyDown;
        public static Vector3 acceleration { get; set; }
        /// <summary>
        /// Button 0 follows the host's touch flag and any other button is always false, unlike
        /// Unity, which reads the mouse.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && touching;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;

        /// <summary>The host's side: touch the screen or lift the finger.</summary>
        public static void Touch(bool down) => touching = down;

        /// <summary>The host's side: a key goes down for the next frame.</summary>
        public static void PressKey(KeyCode key) => keyDown = key;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class QualitySettings
    {
        /// <summary>
        /// Only stored; setting it changes no frame timing, unlike Unity.
        /// </summary>
        public static int vSyncCount { get; set; } = 1;
    }

    public static class Application
    {
        public static string identifier { get; set; } = "com.example.ride";
        public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadSceneAsync(index);
        /// <summary>
        /// Prints the address instead of opening it, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

        /// <summary>
        /// Prints and sets Host.quit, which ends Program's read loop, instead of closing the player
        /// as Unity does.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Host.quit = true;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>A real HTTP GET; error is null on a 2xx answer, else the failure.</summary>
    public class WWW : IDisposable
    {
        readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        /// <summary>The player loop lets the answer come within the frame, so game time doesn't outrun it.</summary>
        internal void Wait() => request.Wait();
        public string error => request.error;
        public void Dispose() => request.Dispose();
    }

    /// <summary>In memory; DeleteAll resets it.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>Writes to standard error, as a console would.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }

    /// <summary>Records what is drawn in the frame; nothing is rendered.</summary>
    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add((image, position));
    }
}
