// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.EventSystems): only the members the game's scripts call. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // False for null and for a destroyed object, as in the engine.
        public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

        /// <summary>
        /// Destruction is immediate, so the object tests false at once; Unity only marks it and
        /// destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Host.Objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            Host.Objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeSelf);

        /// <summary>
        /// A message with no receiver does nothing here; Unity by default logs an error for it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                Host.Invoke(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(pitch * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(xAngle, yAngle, zAngle) * rotation : rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    /// <summary>
    /// No physics runs: isKinematic is only stored, and collision or trigger messages come only
    /// through SendMessage.
    /// </summary>
    public class Rigidbody : Component { public bool isKinematic; }
    public class Material { public Color color = Color.white; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        public float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());
    }

    public static class Application
    {
        /// <summary>
        /// Quit only prints, and the program keeps running.
        /// </summary>
        public static void Quit() => Host.Print("Application.Quit");
        public static void OpenURL(string url) => Host.Print("OpenURL " + url);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class Handheld
    {
        public static void Vibrate() => Host.Print("Handheld.Vibrate");
    }

    public static class AudioListener { public static bool pause; }

    public static class Time
    {
        public static float timeScale = 1f;
        // Set by the host at the start of each frame: 1/60 s in scaled time.
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Values live in memory only and are never written to disk, unlike Unity's.
    /// </summary>
    public static class PlayerPrefs
    {
        public static Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public struct Touch { }

    public static class Input
    {
        // Set by the host between frames.
        public static Touch[] touches = new Touch[0];
        public static bool mouseHeld;
        public static float mouseX, mouseY;
        internal static bool released;

        public static int touchCount => touches.Length;
        /// <summary>
        /// The button argument is ignored: every button reads the one mouseHeld flag.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonUp(int button) => released;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed screen size, where Unity reports the real one.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => Host.pending = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    // Present so that the scripts' using directive resolves; no script calls into it.
    public class EventSystem : MonoBehaviour { }
}
