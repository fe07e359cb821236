// A plain stand-in for the Unity engine, which is not rebuilt here: only what the scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        static List<Component> Active()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
        }

        public static void Call(Component component, string methodName, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        // Awake, then Start, once a component
        public static void Init()
        {
            foreach (string message in new[] { "Awake", "Start" })
                foreach (Component c in Active().Where(c => c.called.Add(message))) Call(c, message);
        }

        public static void Frame()
        {
            Init();
            foreach (Component c in Active()) Call(c, "FixedUpdate");
            foreach (Rigidbody body in Active().OfType<Rigidbody>())
            {
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                Collider own = body.GetComponent<Collider>();
                foreach (Collider other in Active().OfType<Collider>().Where(c => c != own && c.gameObject.activeSelf))
                {
                    Vector3 d = other.transform.position - body.transform.position;
                    // Here an overlap is any centre distance under 1, whatever the collider's
                    // shape. Both objects receive OnTriggerEnter on every frame they overlap,
                    // unlike Unity, which sends it once on entering.
                    if (d.x * d.x + d.y * d.y + d.z * d.z < 1)
                    {
                        own.gameObject.SendMessage("OnTriggerEnter", other);
                        other.gameObject.SendMessage("OnTriggerEnter", own);
                    }
                }
            }
            foreach (Component c in Active()) Call(c, "Update");
            foreach (Component c in Active()) Call(c, "LateUpdate");
        }
    }

    public class Component
    {
        public GameObject gameObject;
        internal HashSet<string> called = new HashSet<string>();
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject
    {
        public string name;
        public string tag;
        public Transform transform;
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            // Components on inactive children are included here, unlike Unity, which leaves them
            // out by default.
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here, unlike Unity, which by
            // default logs an error.
            foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
        }

        public void SendMessageUpwards(string methodName)
        {
            for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;
        public List<Transform> children = new List<Transform>();

        /// <summary>
        /// Angles are simply added here, unlike Unity, which composes the rotation in local space.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform { }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public enum KeyCode { W, A, S, D }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static float GetAxis(string axisName)
        {
            // Values jump straight to -1, 0 or 1, and any name other than Horizontal reads W and
            // S. Unity instead smooths keyboard axes and throws on an axis that is not set up.
            return axisName == "Horizontal" ? (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0) : (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
        }
    }

    public static class Application
    {
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');
        public static bool quitting;
        public static void Quit() { quitting = true; }
    }

    public class Sprite { }

    // plays a one-second clip; its end event is sent up from its object
    public class Animation : Behaviour
    {
        public string endEvent;
        private float left = -1f;

        public void Play() { left = 1f; }

        void Update()
        {
            if (left >= 0 && (left -= Time.deltaTime) < 0)
                gameObject.SendMessageUpwards(endEvent);
        }
    }

    // plays its one state for a second, then calls OnStateExit of the state's behaviours
    public class Animator : Behaviour
    {
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        private float left = 1f;

        void Update()
        {
            if (left >= 0 && (left -= Time.deltaTime) < 0)
                foreach (StateMachineBehaviour b in behaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
        }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requested;
        /// <summary>
        /// Only the name is recorded here, whereas Unity starts loading the scene and returns an
        /// operation.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) { requested = sceneName; }
    }
}
