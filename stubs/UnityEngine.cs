// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, and Engine,
// which does the engine's part (the frame loop, keys, level loading). No physics, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part: the scene, one frame at a time, keys for the next frame and the level builder.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static Action<int> LevelBuilder;

        public static void Press(KeyCode key) { Input.held.Add(key); }
        public static void Release(KeyCode key) { released.Add(key); Input.held.Remove(key); }

        /// <summary>
        /// Runs a frame of the given length: Start once on each running MonoBehaviour, then Update.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Input.up = released;
            released = new HashSet<KeyCode>();
            var behaviours = scene.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started))
                if (b.Running) { b.started = true; b.Call("Start", null); }
            foreach (var b in behaviours)
                if (b.Running && b.started) b.Call("Update", null);
        }

        public static void Clear()
        {
            foreach (var g in scene.ToList()) Object.Destroy(g);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (Dead(a) && Dead(b)); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        static bool Dead(Object o) { return o is null || o.destroyed; }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.scene.Where(g => g.Active).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// An active copy of the original's object in the scene, components copied and awake.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            // Only the original's own components are copied, shallowly, and Transform.Clone drops
            // the children, so a clone has no child objects, unlike Unity, which copies the whole
            // hierarchy.
            copy.components.Clear();
            copy.components.AddRange(source.components.Select(c => c.Clone(copy)));
            copy.transform = (Transform)copy.components[0];
            // The clone is active and wakes even when the original is inactive; in Unity a copy of
            // an inactive object stays inactive.
            copy.components.ForEach(c => c.Wake());
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf((Component)(Object)original)] as T;
        }

        public static void Destroy(Object o)
        {
            // Destruction happens at once, unlike Unity, which destroys objects at the end of the
            // frame.
            o.destroyed = true;
            if (o is GameObject g)
            {
                Engine.scene.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
                g.transform.children.ToList().ForEach(t => Destroy(t.gameObject));
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool Active => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.Active);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.Active && g.name == name); }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only Awake runs, on first activation; OnEnable and OnDisable are never called,
            // unlike Unity.
            components.ToList().ForEach(c => c.Wake());
        }

        /// <summary>
        /// Adds the component; as in Unity, Awake runs now when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            c.Wake();
            return c;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() where T : class
        {
            // Inactive children are searched too, whereas Unity's default skips components on
            // inactive objects.
            return GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>
        /// Calls the method, private ones too, on each of this object's components that has it.
        /// </summary>
        public void SendMessage(string method, object value)
        {
            // Components without the method are skipped silently, unlike Unity's default, which
            // logs an error when there is no receiver.
            components.ToList().ForEach(c => c.Call(method, value));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        bool awake;

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }

        internal void Wake()
        {
            if (!awake && gameObject.Active) { awake = true; Call("Awake", null); }
        }

        internal void Call(string method, object value)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal virtual Component Clone(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awake = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool Running => enabled && !destroyed && gameObject.Active;

        internal override Component Clone(GameObject owner)
        {
            var c = (MonoBehaviour)base.Clone(owner);
            c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Independent of the parent: moving a parent does not move its children, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        internal List<Transform> children = new List<Transform>();
        Transform _parent;

        /// <summary>
        /// Euler angles in degrees, each kept in 0..360.
        /// </summary>
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        /// <summary>
        /// Turns by the given degrees about the object's own axes.
        /// </summary>
        public void Rotate(Vector3 euler) { rotation = rotation * Quaternion.Euler(euler); }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float deg = 180 / MathF.PI;
            eulerAngles = new Vector3(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
        }

        internal override Component Clone(GameObject owner)
        {
            var t = (Transform)base.Clone(owner);
            t.children = new List<Transform>();
            t._parent = null;
            return t;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    /// <summary>
    /// A rotation; Euler angles apply Z, then X, then Y, as in Unity.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion Euler(Vector3 e)
        {
            float h = MathF.PI / 360;
            return new Quaternion(0, MathF.Sin(e.y * h), 0, MathF.Cos(e.y * h))
                * new Quaternion(MathF.Sin(e.x * h), 0, 0, MathF.Cos(e.x * h))
                * new Quaternion(0, 0, MathF.Sin(e.z * h), MathF.Cos(e.z * h));
        }

        public Vector3 eulerAngles
        {
            get
            {
                float deg = 180 / MathF.PI;
                return new Vector3(Wrap(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)) * deg),
                    Wrap(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * deg),
                    Wrap(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * deg));
            }
        }

        static float Wrap(float a) { return (a % 360 + 360) % 360; }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float unscaledDeltaTime;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public enum KeyCode { A, D, S, W }

    /// <summary>
    /// Keys that are held, or went up on this frame, set through Engine.Press and Engine.Release.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetBool(string name, bool value) { values[name] = value; }
        public float GetFloat(string name) { return values.TryGetValue(name, out var v) ? (float)v : 0; }
        public bool GetBool(string name) { return values.TryGetValue(name, out var v) && (bool)v; }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        /// <summary>
        /// AddRelativeForce changes this at once, scaled by the frame's deltaTime; velocity never
        /// moves the object and there is no gravity, unlike Unity's physics step.
        /// </summary>
        public Vector3 velocity;

        /// <summary>
        /// The force, turned by the object's rotation, changes velocity over this frame.
        /// </summary>
        public void AddRelativeForce(Vector3 force) { velocity = velocity + transform.rotation * force * (Time.deltaTime / mass); }
    }

    /// <summary>
    /// Colliders never raise trigger or collision messages here; callers send them with
    /// SendMessage.
    /// </summary>
    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float brakeTorque;
    }

    public class MeshRenderer : Behaviour { }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first camera of an active object tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.scene.Where(g => g.Active && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Application
    {
        /// <summary>
        /// Clears the scene and builds level i through Engine.LevelBuilder.
        /// </summary>
        public static void LoadLevel(int i)
        {
            Engine.Clear();
            Engine.LevelBuilder?.Invoke(i);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, unlike Unity, which stores them
        /// persistently.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        /// <summary>
        /// Not clamped to 0..1, unlike Unity's Image.
        /// </summary>
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
