// Stand-in for the Unity engine: objects, components, transforms and the lifecycle calls of behaviours.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only null counts as false here; Unity also treats destroyed objects as false.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public static T FindObjectOfType<T>()
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>()
        {
            return GameObject.All.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.Components.Prepend<Object>(go))
                .OfType<T>()
                .ToArray();
        }

        /// <summary>
        /// Only a GameObject is accepted here, and a component fails the cast; Unity accepts a
        /// component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject) target).Kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> Components = new List<Component>();

        internal bool Kept { get; set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            All.Add(this);
        }

        public GameObject gameObject => this;

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        /// <summary>
        /// Only attaches the component. Unity calls Awake and OnEnable at once on an active object,
        /// but here a behaviour added after loading gets Start at the next frame and no Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            var wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive || !activeInHierarchy || SceneManager.Building)
            {
                return;
            }

            foreach (var behaviour in transform.GetComponentsInChildren<MonoBehaviour>())
            {
                behaviour.Enable();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return transform.SelfAndDescendants()
                .Where(child => child.gameObject.activeInHierarchy)
                .SelectMany(child => child.gameObject.Components.OfType<T>())
                .ToArray();
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();

        private Transform _parent;

        public Vector3 localPosition;

        public Quaternion rotation;

        public Vector3 position
        {
            // World position is the parent's position plus the local offset; unlike Unity, parent
            // rotation and scale are ignored.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                var worldPosition = position;
                _parent?._children.Remove(this);
                _parent = value;
                _parent?._children.Add(this);
                position = worldPosition;
            }
        }

        public Transform root => _parent == null ? this : _parent.root;

        public Transform Find(string name)
        {
            return _children.FirstOrDefault(child => child.name == name);
        }

        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            var flat = Math.Sqrt(direction.x * direction.x + direction.z * direction.z);
            rotation = Quaternion.Euler((float) (-Math.Atan2(direction.y, flat) * 180 / Math.PI),
                (float) (Math.Atan2(direction.x, direction.z) * 180 / Math.PI), 0);
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            return _children.SelectMany(child => child.SelfAndDescendants()).Prepend(this);
        }
    }

    public class MonoBehaviour : Component
    {
        private bool _started;

        internal bool Awoken { get; private set; }

        internal void Enable()
        {
            if (!Awoken)
            {
                Awoken = true;
                Call("Awake");
            }

            Call("OnEnable");
        }

        internal void Begin()
        {
            if (!_started)
            {
                _started = true;
                Call("Start");
            }
        }

        internal void Tick(string method)
        {
            Begin();
            Call(method);
        }

        private void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
