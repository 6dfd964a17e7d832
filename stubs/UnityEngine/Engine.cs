// Stand-in for the Unity engine: time, input, camera, saved preferences, scenes, render settings and logging.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// This value is fixed at 0.02 and cannot be set here, while Unity lets scripts set
        /// fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { Escape }

    /// <summary>The host sets keys, buttons and the left mouse button down for one frame, and axes until set again.</summary>
    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase);
        static bool mouseDown;

        public static Vector3 mousePosition { get; set; }
        public static bool anyKeyDown => down.Count > 0 || mouseDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        /// <summary>
        /// An axis name that was never set gives 0 here, where Unity throws ArgumentException for
        /// an axis not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        /// <summary>
        /// This returns the same value as GetAxis, while in Unity GetAxis is smoothed and
        /// GetAxisRaw is not.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string buttonName) => down.Contains(buttonName) || GetAxis(buttonName) != 0f;
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
        public static bool GetKeyDown(string name) => down.Contains(name);

        public static void SetKeyDown(string name) => down.Add(name);
        public static void SetMouseButtonDown() => mouseDown = true;
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = false;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>A ray from the camera along the way it looks.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, unlike Unity's PlayerPrefs, which are saved between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.white;
        public static float fogDensity { get; set; }
        public static Material skybox { get; set; }
        public static Color ambientLight { get; set; } = Color.white;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception, string where) =>
            Console.WriteLine($"Exception in {where}: {exception.GetType().Name}: {exception.Message}");
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Canvas : Behaviour { }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0);
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        /// <summary>
        /// Both names share one material here, while in Unity reading material gives a copy for
        /// this renderer, apart from sharedMaterial.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }

        /// <summary>Shown when it lies in front of the main camera.</summary>
        public bool isVisible
        {
            get
            {
                // Only checks that the renderer lies ahead of the main camera, with no view
                // bounds. Unity counts a renderer visible when any camera would render it, the
                // scene view included.
                Camera cam = Camera.main;
                return enabled && gameObject.activeInHierarchy && cam != null
                    && Vector3.Dot(transform.position - cam.transform.position, cam.transform.forward) > 0f;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>Keeps its parameters so that they can be read back; it plays nothing.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>The scene's top objects, active or not.</summary>
        public GameObject[] GetRootGameObjects() => PlayerLoop.objects.FindAll(g => g.transform.parent == null).ToArray();
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static string pending;
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>As in Unity, the load happens at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => active;

        internal static void LoadPending()
        {
            if (pending == null) return;
            PlayerLoop.Clear();
            active = new Scene { name = pending };
            pending = null;
            Debug.Log("Scene loaded: " + active.name);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
