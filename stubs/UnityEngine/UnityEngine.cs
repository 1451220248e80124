// A plain stand-in for the Unity engine: what the scripts in src/ call, and Host, the host's part, so that
// they run on .NET. Nothing is drawn or heard; colliders are circles and every overlap is a trigger.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion { }

    public enum ForceMode2D { Impulse }

    public class Object
    {
        public string name;
        internal static readonly List<GameObject> scene = new();

        public static GameObject Instantiate(GameObject original)
        {
            // Unlike Unity, the clone starts at the origin with no parent, because the original's
            // Transform is skipped and children are not copied. Its components are shallow copies
            // whose references to the original's own objects are not redirected to the clone.
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            original.components.Skip(1).ToList().ForEach(component => clone.Add(component.Clone()));
            return clone;
        }

        /// <summary>
        /// Removes the object at once, whereas Unity destroys it only after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(GameObject obj) => scene.Remove(obj);
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => scene.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;

        // A child follows its parent, mirrored and stretched by the parent's scale.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Scale(localPosition, parent.localScale.x, parent.localScale.y);
            set => localPosition = parent == null ? value : Scale(value - parent.position, 1 / parent.localScale.x, 1 / parent.localScale.y);
        }

        static Vector3 Scale(Vector3 v, float x, float y) => new Vector3(v.x * x, v.y * y, v.z);
        public Transform Find(string name) => FindObjectsOfType<Transform>().FirstOrDefault(t => t.parent == this && t.gameObject.name == name);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

        // Messages are found by name, private ones included, as the engine finds them.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        /// <summary>
        /// The mode is ignored and no gravity ever acts, whereas Unity applies gravity by default.
        /// For Impulse, adding force divided by mass to the velocity matches Unity.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = (Vector3)velocity + (Vector3)force * (1 / mass);
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public readonly List<AudioClip> played = new();
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new();
        public static Object Load(string path) => assets.GetValueOrDefault(path);

        // A prefab registered by the host is an asset, not a live object.
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
            Object.scene.Remove(asset as GameObject);
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        internal static readonly HashSet<string> down = new();
        /// <summary>
        /// Returns the last value set, with no smoothing, and 0 for an unknown axis. Unity smooths
        /// keyboard axes and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressButton(string buttonName) => down.Add(buttonName);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 0.1 s, unlike Unity's measured frame time.
        /// </summary>
        public static float deltaTime => 0.1f;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        /// <summary>
        /// Never returns max, whereas Unity's float Range can.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Host
    {
        internal static float time;
        internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Reset()
        {
            Object.scene.Clear();
            invokes.Clear();
            touching.Clear();
            SceneManagement.SceneManager.requested = null;
        }

        // One frame in Unity's order; an object instantiated during it takes part from the next one.
        public static void Play()
        {
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            Each(behaviours, b => { if (!b.started) { b.started = true; b.Send("Start"); } });
            Each(behaviours, b => b.Send("FixedUpdate"));
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            var colliders = Object.FindObjectsOfType<Collider2D>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    bool overlap = (a.transform.position - b.transform.position).magnitude < a.radius + b.radius;
                    if (overlap ? touching.Add((a, b)) : touching.Remove((a, b)))
                    {
                        string message = overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                        Each(a.gameObject.components.OfType<MonoBehaviour>(), x => x.Send(message, b));
                        Each(b.gameObject.components.OfType<MonoBehaviour>(), x => x.Send(message, a));
                    }
                }
            }
            Each(behaviours, b => b.Send("Update"));
            foreach (var call in invokes.Where(c => c.due - time < Time.deltaTime / 2).ToList())
            {
                invokes.Remove(call);
                Each(new[] { call.behaviour }, b => b.Send(call.method));
            }
            time += Time.deltaTime;
            Input.down.Clear();
        }

        // A destroyed object gets no more messages.
        static void Each(IEnumerable<MonoBehaviour> behaviours, Action<MonoBehaviour> message)
        {
            foreach (var behaviour in behaviours.ToList())
            {
                if (Object.scene.Contains(behaviour.gameObject))
                {
                    message(behaviour);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Records the scene name or build index asked for; scenes are not written.
        public static object requested { get; internal set; }
        public static void LoadScene(string sceneName) => requested = sceneName;
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}
