// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
// call, and Host, which does the host's part (objects, frames, touches, spectrum, scene loads).
// Each effect a player would see or hear prints one line, the object's name first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static List<GameObject> objects = new List<GameObject>();
        // The build's scene list, and what builds a scene once its load takes effect.
        public static string[] scenes = new string[0];
        public static Action<string> OnLoad;
        // What the audio device would report; it is not rebuilt.
        public static float[] spectrum = new float[0];
        public static bool quit;
        internal static Touch[] touches = new Touch[0];
        static double time;
        static string pending;
        static List<(double due, IEnumerator run)> later = new List<(double, IEnumerator)>();
        static List<IEnumerator> endOfFrame = new List<IEnumerator>();

        public static void Reset()
        {
            objects.Clear(); later.Clear(); endOfFrame.Clear(); PlayerPrefs.values.Clear();
            pending = null; time = 0; quit = false; spectrum = new float[0]; Time.timeScale = 1;
        }

        // One frame of 1/60 s: Start once, then Update, on active objects; then what is due.
        public static void Frame(params TouchPhase[] phases)
        {
            touches = phases.Select(p => new Touch { phase = p }).ToArray();
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; b.Call("Start"); }
            foreach (var b in Behaviours().Where(b => b.started)) b.Call("Update");
            var due = later.Where(x => x.due <= time).ToList();
            later.RemoveAll(x => x.due <= time);
            foreach (var x in due) Step(x.run);
            var ends = endOfFrame.ToList();
            endOfFrame.Clear();
            foreach (var e in ends) Step(e);
            touches = new Touch[0];
            if (pending == null) return;
            var name = pending;
            pending = null;
            objects.Clear(); later.Clear(); endOfFrame.Clear();
            Console.WriteLine(name + " scene loaded");
            OnLoad(name);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Later(float seconds, IEnumerator run) => later.Add((time + seconds, run));

        internal static void Step(IEnumerator run)
        {
            if (!run.MoveNext()) return;
            if (run.Current is WaitForEndOfFrame) endOfFrame.Add(run);
            else Later((run.Current as WaitForSeconds)?.seconds ?? 0, run);
        }

        internal static void Load(string name) => pending = name;
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity destroys an object only after the current Update loop; this stub drops it from
        /// Host.objects at once, and a component passed in is not removed, since only a GameObject
        /// is looked for.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.objects.Remove(obj as GameObject);
            Console.WriteLine(obj.name + " destroyed");
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Console.WriteLine(name + " active " + value);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Unity calls Awake on an added script straight away; here nothing runs until Start in the
        /// next Host.Frame.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string method, float seconds) => Host.Later(seconds, Calling(method));
        /// <summary>
        /// Unity returns a Coroutine here; this stub returns nothing.
        /// </summary>
        public void StartCoroutine(string method) => Host.Step((IEnumerator)Call(method));

        IEnumerator Calling(string method)
        {
            Call(method);
            yield break;
        }

        internal object Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine(name + " plays");
        public void Stop() => Console.WriteLine(name + " stops");
        public void Pause() => Console.WriteLine(name + " pauses");
    }

    public class Animator : Component
    {
        public void SetBool(string parameter, bool value) => Console.WriteLine(name + " " + parameter + " " + value);
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color blue => new Color(0, 0, 1);
        public static Color green => new Color(0, 1, 0);

        public static Color Lerp(Color from, Color to, float t) =>
            new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator *(Vector3 v, float k) => new Vector3(v.x * k, v.y * k, v.z * k);

        public static Vector3 Lerp(Vector3 from, Vector3 to, float t) =>
            new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));

        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public static class Mathf
    {
        public static float Lerp(float from, float to, float t) => from + (to - from) * Math.Clamp(t, 0, 1);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static float value => (float)random.NextDouble();
    }

    public static class Time
    {
        /// <summary>
        /// Unity measures this from real frame time; here Host.Frame sets it to timeScale / 60
        /// every frame.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int loadedLevel;

        public static void Quit()
        {
            Host.quit = true;
            Console.WriteLine("Application quits");
        }

        public static void LoadLevel(string name) => Host.Load(name);
        public static void LoadLevel(int index) => Host.Load(Host.scenes[index]);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Input
    {
        public static int touchCount => Host.touches.Length;
        public static Touch GetTouch(int index) => Host.touches[index];
        // There is no keyboard here.
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Ended }

    public enum KeyCode { Escape }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public enum FFTWindow { Rectangular }

    public static class AudioListener
    {
        /// <summary>
        /// Unity fills the array from the playing audio; this stub ignores channel and window and
        /// copies Host.spectrum, leaving zeros past its end.
        /// </summary>
        public static float[] GetSpectrumData(int size, int channel, FFTWindow window)
        {
            var data = new float[size];
            Array.Copy(Host.spectrum, data, Math.Min(size, Host.spectrum.Length));
            return data;
        }
    }

    // Android's Java side is not here: an object records the calls made on it, a static field reads
    // as its own name, and startActivity prints the intent that it is given.
    public class AndroidJavaObject
    {
        protected string className;
        List<string> calls = new List<string>();

        public AndroidJavaObject(string className) => this.className = className;

        public T Call<T>(string method, params object[] args)
        {
            Call(method, args);
            // Unity returns the Java method's result; this stub returns the object itself when T
            // fits it, else default.
            return this is T self ? self : default;
        }

        public void Call(string method, params object[] args)
        {
            calls.Add(method + "(" + string.Join(", ", args) + ")");
            if (method == "startActivity") Console.WriteLine(className + " startActivity " + args[0]);
        }

        public override string ToString() => className + " " + string.Join(" ", calls);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string field) =>
            (T)(typeof(T) == typeof(string) ? (object)(className + "." + field) : new AndroidJavaObject(className + "." + field));
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set { shown = value; Console.WriteLine(name + " sprite " + value?.name); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Host.Load(name);
    }
}
