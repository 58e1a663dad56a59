// A stand-in for the Unity engine, the host that loads the game's scripts: not the engine, only the
// members that src/ calls, and the Host that the start drives in Unity's place (scenes, frames, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity delays destruction until after the current Update and can also destroy components;
        /// this stub removes a GameObject at once, and a component argument removes nothing.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        // Starts the routine that the named method returns, and names the coroutine after it.
        public Coroutine StartCoroutine(string methodName, params object[] value)
        {
            var coroutine = StartCoroutine((IEnumerator)Call(methodName, value));
            coroutine.methodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);

        public void StopCoroutine(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);

        internal object Call(string method, params object[] arguments) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal double resumeAt;

        // Runs the routine up to its next yield; a WaitForSeconds counts scaled game time, anything else one frame.
        internal void Step()
        {
            // Unlike Unity, a yielded coroutine or IEnumerator is not waited for: anything but a
            // WaitForSeconds resumes after one frame.
            if (routine.MoveNext() && Host.coroutines.Contains(this))
                resumeAt = Host.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            else
                Host.coroutines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) => this.text = text;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Unlike Unity, isPlaying never turns false again here, even for a clip that would have
        /// ended.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Unity gives the first enabled camera tagged MainCamera; this stub gives the first object
        /// with any Camera, whatever its tag.
        /// </summary>
        public static Camera main => Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        /// <summary>
        /// The screen is fixed at 1920 by 1080 here, where Unity uses the camera's own pixel size.
        /// </summary>
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / 1920, position.y / 1080, position.z);
    }

    public enum KeyCode { Mouse0, Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static void Quit() => Host.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // What Unity's player does for the scripts: holds the scene's objects and runs its frames.
    public static class Host
    {
        public const float FrameTime = 1f / 60;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static int? sceneToLoad;
        public static bool quit;
        static Action<int> buildScene;

        // True while a coroutine runs, a script waits for its Start or a scene waits to load.
        public static bool busy => coroutines.Count > 0 || sceneToLoad != null || objects.SelectMany(o => o.behaviours).Any(b => !b.started);

        public static void Reset(Action<int> build)
        {
            objects.Clear();
            coroutines.Clear();
            Input.pressed.Clear();
            Input.mousePosition = new Vector3();
            Time.timeScale = 1f;
            sceneToLoad = null;
            quit = false;
            buildScene = build;
        }

        // A key that is pressed now is down for the next frame.
        public static void Press(KeyCode key) => Input.pressed.Add(key);

        public static void Frame()
        {
            (Input.down, Input.pressed) = (Input.pressed, new HashSet<KeyCode>());
            time += FrameTime * Time.timeScale;
            var running = coroutines.ToList();
            var behaviours = objects.SelectMany(o => o.behaviours).ToList();
            // Unity skips inactive objects for Start, Update and coroutines; this stub runs them
            // on every object in the scene.
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours)
                behaviour.Call("Update");
            foreach (var coroutine in running.Where(c => coroutines.Contains(c) && time >= c.resumeAt - 1e-6))
                coroutine.Step();
            if (sceneToLoad is int scene)
            {
                objects.Clear();
                coroutines.Clear();
                sceneToLoad = null;
                buildScene(scene);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = sceneBuildIndex;
    }
}
