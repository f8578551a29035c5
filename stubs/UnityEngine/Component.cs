// Stand-in for the Unity engine: components, and the ones this code puts on its objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool Awoken;
        internal bool Started;

        internal override bool IsDestroyed
        {
            get { return gameObject.Destroyed; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CloneTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.Awoken = false;
            copy.Started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the method after time seconds, then every repeatRate seconds, on the frame clock.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Repeat(this, methodName, time, repeatRate);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds each angle and keeps the remainder of 360, so a negative sum stays negative;
            // Unity composes the rotation in local space and reports eulerAngles between 0 and
            // 360.
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360.0f, (eulerAngles.y + yAngle) % 360.0f, (eulerAngles.z + zAngle) % 360.0f);
        }
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> Flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            Flags[name] = value;
        }

        public bool GetBool(string name)
        {
            return Flags.TryGetValue(name, out bool value) && value;
        }
    }
}
