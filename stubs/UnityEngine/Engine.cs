// Stand-in for the Unity engine's objects and its frame loop, which can't be had outside Unity.
// It holds only what the game's scripts call, plus what the example needs to play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the original's components (their field values) and materials into a new object in the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components)
            {
                var clone = (Component)((Object)component).MemberwiseClone();
                if (clone is MeshRenderer renderer)
                {
                    renderer.materials = Array.ConvertAll(renderer.materials, m => new Material { color = m.color });
                }
                copy.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Removes a game object from the scene t seconds of game time later, at the end of that frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0.0f)
        {
            Engine.destroys.Add(((GameObject)obj, Time.time + t));
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// Calls the script's method of that name, private or public, if it has one.
        /// </summary>
        internal void Call(string method, params object[] args)
        {
            var types = Array.ConvertAll(args, a => a.GetType());
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// Scripts with a lower order get their messages first; the default is 0.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute
    {
        public int order;

        public DefaultExecutionOrder(int order) => this.order = order;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A new object is in the scene; a prefab is not, and none of its scripts run.
        /// </summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (Engine.objects.Contains(this))
            {
                Engine.components.Add(component);
                component.Call("Awake");
            }
            return component;
        }
    }

    /// <summary>
    /// Position is the parent's position plus localPosition: no parent rotation or scale.
    /// </summary>
    public class Transform
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    }

    /// <summary>
    /// The engine's part: the scene, its frames and the messages sent to every script.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();

        public static IReadOnlyList<GameObject> scene => objects;

        /// <summary>
        /// Starts again from an empty scene at time 0.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            destroys.Clear();
            Time.time = 0;
            Advertisements.Advertisement.Reset();
        }

        /// <summary>
        /// Start for the scripts that have not started, then Update for each, by execution order and then in
        /// the order they were created, for active objects; then the removals that are due, and time moves on a frame.
        /// </summary>
        public static void Frame()
        {
            var scripts = ActiveScripts();
            foreach (var script in scripts.Where(c => !c.started))
            {
                script.started = true;
                script.Call("Start");
            }
            scripts.ForEach(c => c.Call("Update"));

            foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(due);
                objects.Remove(due.obj);
                components.RemoveAll(c => c.gameObject == due.obj);
            }
            Time.time += Time.deltaTime;
        }

        public static void Run(float seconds)
        {
            for (var frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Sends OnApplicationPause, OnApplicationFocus and the like to every script in the scene.
        /// </summary>
        public static void Send(string message, bool value)
        {
            ActiveScripts().ForEach(c => c.Call(message, value));
        }

        static List<Component> ActiveScripts() => components.Where(c => c.gameObject.activeSelf)
            .OrderBy(c => c.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0).ToList();
    }
}
