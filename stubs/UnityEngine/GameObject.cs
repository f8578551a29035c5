// Stand-in for the Unity engine: a scene object and its components. There is no hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A stub of Unity's GameObject.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> Components = new List<Component>();
        internal bool Active = true;
        internal bool Destroyed;
        internal readonly bool InScene;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            InScene = inScene;
            if (inScene)
            {
                Engine.Objects.Add(this);
            }
        }

        internal override bool IsDestroyed
        {
            get { return Destroyed; }
        }

        public bool activeSelf
        {
            get { return Active; }
        }

        /// <summary>
        /// Activating an object wakes the components that have not had Awake yet.
        /// </summary>
        public void SetActive(bool value)
        {
            Active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            Components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only this object's own components are searched here, as the stub keeps no hierarchy;
        /// Unity's GetComponentInChildren also searches the children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            return GetComponent<T>();
        }

        /// <summary>
        /// Calls the method of that name on each component that has one, with the value when it
        /// takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in Components.ToArray())
            {
                Engine.Call(component, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// Any tag string is accepted here, and one with no match gives null; Unity throws for a
        /// tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(o => o.tag == tag).ToArray();
        }
    }
}
