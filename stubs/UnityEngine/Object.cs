// Stands in for Unity: UnityEngine.Object, GameObject, Component, MonoBehaviour and Transform.
// Objects live in one scene list; a destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool Destroyed;

        public virtual string name { get; set; }

        internal virtual bool Alive => !Destroyed;

        /// <summary>
        /// Only a GameObject is removed; a component passed here stays attached, whereas Unity
        /// destroys it.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.LeaveScene();
                gameObject.transform.parent = null;
            }
        }

        /// <summary>
        /// Accepts only a GameObject; a component throws InvalidCastException here, whereas Unity
        /// clones its whole object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = ((GameObject)original).Clone(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return (ReferenceEquals(a, null) || !a.Alive) && (ReferenceEquals(b, null) || !b.Alive);
            }

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object obj && this == obj;

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        private readonly List<Component> _components = new List<Component>();
        private bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Scene.Add(this);
        }

        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public int layer { get; set; }

        public Transform transform { get; }

        internal IEnumerable<Component> Components => _components;

        public static GameObject Find(string name) => Scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => _active = value;

        internal GameObject Clone(string cloneName)
        {
            var clone = new GameObject(cloneName) { layer = layer, _active = _active };
            foreach (var component in _components)
            {
                var copy = clone.AddComponent(component.GetType());
                // Copies public instance fields only; Unity also copies private fields marked
                // SerializeField.
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(copy, field.GetValue(component));
                }
            }

            foreach (var child in transform.Children)
            {
                child.gameObject.Clone(child.gameObject.name).transform.parent = clone.transform;
            }

            // Cloned children keep the default position and rotation, whereas Unity keeps each
            // child's local placement.
            clone.transform.localScale = transform.localScale;
            return clone;
        }

        // Out of the scene: destroyed, or kept as a prefab
        internal void LeaveScene(bool destroy = true)
        {
            foreach (var child in transform.Children.ToList())
            {
                child.gameObject.LeaveScene(destroy);
            }

            Scene.Remove(this);
            Destroyed = destroy;
        }

        private Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public Transform transform => gameObject.transform;

        internal override bool Alive => gameObject.Alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public int childCount => Children.Count;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => _parent;
            // Position is left as it is when reparenting; Unity keeps the world position by
            // default.
            set
            {
                _parent?.Children.Remove(this);
                _parent = value;
                value?.Children.Add(this);
            }
        }

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform GetChild(int index) => Children[index];

        public void Rotate(Vector3 eulers) => rotation = rotation * new Quaternion { eulerAngles = eulers };
    }
}
