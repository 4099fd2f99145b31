// Stand-in for the Unity engine: Component (a part of a GameObject), Behaviour (one that can be
// enabled) and Camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [EngineState] private GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return owner.GetComponentInChildren<T>();
        }

        /// <summary>Called once the component belongs to its GameObject (added or copied).</summary>
        internal virtual void OnAttached()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        private static readonly List<Camera> all = new List<Camera>();

        /// <summary>The first camera of an active GameObject.</summary>
        public static Camera main
        {
            get
            {
                lock (all)
                {
                    all.RemoveAll(c => c == null);
                    return all.Find(c => c.enabled && c.gameObject.activeInHierarchy);
                }
            }
        }

        internal override void OnAttached()
        {
            lock (all)
            {
                all.Add(this);
            }
        }
    }
}
