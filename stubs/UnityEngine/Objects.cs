// Stand-in for the Unity engine: objects, components and transforms of the loaded scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName = "";
        public virtual string name { get => ownName; set => ownName = value; }

        /// <summary>
        /// The copy keeps the original's name, unlike Unity, which appends "(Clone)".
        /// </summary>
        public static GameObject Instantiate(GameObject original) => original.Copy(null);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject g = original.Copy(null);
            g.transform.position = position;
            g.transform.rotation = rotation;
            return g;
        }

        /// <summary>
        /// Removal happens at once, unlike Unity, which destroys the object after the current
        /// Update loop. A Transform passed here is left in place.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) g.Remove();
            else if (obj is Component c && !(c is Transform)) c.gameObject.components.Remove(c);
            PlayerLoop.changed = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.All<T>().Where(c => (c as Component).gameObject.activeInHierarchy).ToArray();

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
            PlayerLoop.changed = true;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable message is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        /// <summary>
        /// No Awake or OnEnable is sent, unlike Unity, which calls Awake before AddComponent
        /// returns. This loop sends no Awake, so a script's first message is Start on a later
        /// StartScripts pass.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.changed = true;
            return c;
        }

        /// <summary>An active object by name, or by a path such as "Parent/Child".</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject g in PlayerLoop.objects)
            {
                if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
                Transform t = g.transform;
                int i = parts.Length - 2;
                while (i >= 0 && t.parent != null && t.parent.name == parts[i]) { t = t.parent; i--; }
                if (i < 0) return g;
            }
            return null;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject g = new GameObject(name) { tag = tag, layer = layer };
            g.transform.SetParent(parent);
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component copy = c.Clone();
                copy.gameObject = g;
                if (copy is MonoBehaviour script) script.started = false;
                g.components.Add(copy);
                PlayerLoop.changed = true;
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(g.transform);
            return g;
        }

        internal void Remove()
        {
            destroyed = true;
            PlayerLoop.objects.Remove(this);
            PlayerLoop.changed = true;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Remove();
            transform.SetParent(null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// MemberwiseClone copies fields as they are, so a field pointing at an object inside the
        /// copied hierarchy still points at the source object. Unity's Instantiate, by contrast,
        /// remaps such references to the clones.
        /// </summary>
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Begin(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public void SetParent(Transform p)
        {
            Vector3 at = position;
            Quaternion turn = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = at;
            rotation = turn;
        }

        public Vector3 position
        {
            // No scale enters here, since Transform has no localScale, unlike Unity, whose world
            // position also applies the parents' scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public void LookAt(Transform target) => LookAt(target.position);

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The engine's frame: FixedUpdate and physics in steps of Time.fixedDeltaTime, Start once,
    /// Update, coroutines, LateUpdate, then a pending scene load. The host calls RunFrame.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;
        internal static bool changed = true;
        static readonly Dictionary<Type, object> gathered = new Dictionary<Type, object>();
        static int frame;

        public static void RunFrame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            StartScripts();
            while (Time.timeScale > 0f && fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                fixedTime += Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                SendAll("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.deltaTime = frameDelta;
            }
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                Send(hit.transform.gameObject, "OnMouseDown", null);
            StartScripts();
            SendAll("Update");
            RunCoroutines();
            SendAll("LateUpdate");
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
            StartScripts();
        }

        internal static void Clear()
        {
            foreach (GameObject g in objects.ToList()) g.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            changed = true;
        }

        /// <summary>Every component of a type in the scene, gathered again only after a change.</summary>
        internal static List<T> All<T>()
        {
            if (changed)
            {
                gathered.Clear();
                changed = false;
            }
            if (!gathered.TryGetValue(typeof(T), out object list))
                gathered[typeof(T)] = list = objects.SelectMany(g => g.components).OfType<T>().ToList();
            return (List<T>)list;
        }

        static List<MonoBehaviour> Scripts() => All<MonoBehaviour>();

        static void StartScripts()
        {
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Invoke(b, "Start", null);
            }
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.isActiveAndEnabled && !b.gameObject.destroyed) Invoke(b, message, null);
        }

        /// <summary>Sends a message to every enabled script of an object, as Unity's SendMessage.</summary>
        public static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                if (b.isActiveAndEnabled) Invoke(b, message, argument);
        }

        static void Invoke(MonoBehaviour b, string message, object argument)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                object result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine) Begin(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException, type.Name + "." + message);
            }
        }

        internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) coroutines.Add(c);
            return c;
        }

        // Runs a coroutine to its next yield; false once it has ended.
        static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e, c.owner.GetType().Name + " coroutine");
                return false;
            }
            // Any yield other than WaitForSeconds, including a nested IEnumerator or Coroutine,
            // resumes on the next frame. Unity instead waits for a yielded coroutine to finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            c.resumeFrame = frame + 1;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (frame >= c.resumeFrame && Time.time >= c.resumeAt && !Step(c)) coroutines.Remove(c);
            }
        }
    }
}
