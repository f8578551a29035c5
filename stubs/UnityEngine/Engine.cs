// Stand-in for the Unity engine: the player loop and the build scenes, which Unity runs itself.
// Its public calls have no Unity counterpart; the console host makes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the build scenes and the loaded scene's objects, and runs frames: Awake, Start,
    /// Update, InvokeRepeating timers and Destroy, as Unity does.
    /// </summary>
    public static class Engine
    {
        private class Timer
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Next;
            public float Rate;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly Dictionary<int, KeyValuePair<string, Action>> Scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        private static readonly List<Timer> Timers = new List<Timer>();
        private static readonly List<KeyValuePair<float, GameObject>> Doomed = new List<KeyValuePair<float, GameObject>>();
        private static float Clock;
        private static bool Building;
        private static bool InFrame;
        private static int PendingScene = -1;

        /// <summary>
        /// Registers a build scene: its name and the action that makes its objects.
        /// </summary>
        public static void AddScene(int buildIndex, string name, Action build)
        {
            Scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>
        /// An object outside the scene, to be cloned by Instantiate.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// Runs one frame of that length: Start where due, Update, timers, then destroys and a
        /// scene load asked for during the frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            InFrame = true;
            Time.deltaTime = seconds;
            Clock += seconds;
            Each(c =>
            {
                if (!c.Started)
                {
                    c.Started = true;
                    Call(c, "Start");
                }
            });
            Each(c =>
            {
                if (c.Started)
                {
                    Call(c, "Update");
                }
            });
            foreach (Timer timer in Timers.ToArray())
            {
                if (timer.Owner != null && timer.Owner.gameObject.Active && Clock >= timer.Next - 0.001f)
                {
                    timer.Next += timer.Rate;
                    Call(timer.Owner, timer.Method);
                }
            }
            Timers.RemoveAll(t => t.Owner == null);
            foreach (KeyValuePair<float, GameObject> doomed in Doomed.Where(d => Clock >= d.Key - 0.001f).ToArray())
            {
                Doomed.Remove(doomed);
                doomed.Value.Destroyed = true;
                Objects.Remove(doomed.Value);
            }
            InFrame = false;
            if (PendingScene >= 0)
            {
                int index = PendingScene;
                PendingScene = -1;
                Load(index);
            }
        }

        /// <summary>
        /// What touches target calls OnTriggerEnter on each of target's components with its
        /// collider.
        /// </summary>
        public static void Trigger(GameObject target, GameObject other)
        {
            Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            foreach (Component component in target.Components.ToArray())
            {
                Call(component, "OnTriggerEnter", collider);
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            return Objects.Where(o => o.Active);
        }

        internal static void Load(int index)
        {
            if (InFrame)
            {
                PendingScene = index;
                return;
            }
            foreach (GameObject old in Objects)
            {
                old.Destroyed = true;
            }
            Objects.Clear();
            Timers.Clear();
            Doomed.Clear();
            Application.loadedLevelName = Scenes[index].Key;
            Building = true;
            Scenes[index].Value();
            Building = false;
            foreach (GameObject built in Objects.ToArray())
            {
                Wake(built);
            }
        }

        /// <summary>
        /// Awake for the components of an active scene object that have not had it; a scene's
        /// objects wake together once it is built.
        /// </summary>
        internal static void Wake(GameObject target)
        {
            if (Building || !target.InScene || !target.Active || target.Destroyed)
            {
                return;
            }
            foreach (Component component in target.Components.ToArray())
            {
                if (!component.Awoken)
                {
                    component.Awoken = true;
                    Call(component, "Awake");
                }
            }
        }

        internal static GameObject Clone(GameObject original, Vector3 position)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer, Active = original.Active };
            copy.transform.position = position;
            copy.Components.AddRange(original.Components.Select(c => c.CloneTo(copy)));
            Wake(copy);
            return copy;
        }

        internal static void Destroy(GameObject target, float delay)
        {
            Doomed.Add(new KeyValuePair<float, GameObject>(Clock + delay, target));
        }

        internal static void Repeat(MonoBehaviour owner, string method, float time, float rate)
        {
            Timers.Add(new Timer { Owner = owner, Method = method, Next = Clock + time, Rate = rate });
        }

        /// <summary>
        /// Calls a component's method by name at any access level. A script's exception is
        /// written out and the frame goes on, as Unity logs it.
        /// </summary>
        internal static void Call(Component target, string method, object value = null)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        private static void Each(Action<Component> call)
        {
            foreach (GameObject target in Active().ToArray())
            {
                foreach (Component component in target.Components.ToArray())
                {
                    if (target.Active && (component is not Behaviour behaviour || behaviour.enabled))
                    {
                        call(component);
                    }
                }
            }
        }
    }
}
