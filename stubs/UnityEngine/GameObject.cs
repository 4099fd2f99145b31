// Stand-in for the Unity engine: GameObject, a named node of the scene tree holding components.
// Every GameObject has a RectTransform as its transform. GetComponent of an engine component that is
// missing adds one, because the prefabs that would hold the controls are not written.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds a GameObject's components in a list whose first entry is its RectTransform, with
    /// activeInHierarchy found by walking parent links. It reports each new root and each change of
    /// activity to Engine, and its lookups scan that list and skip destroyed components.
    /// </summary>
    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        internal readonly RectTransform rectTransform;
        internal bool activeSelfValue = true;
        internal bool isAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects not made as UI elements.
            rectTransform = new RectTransform();
            rectTransform.gameObject = this;
            components.Add(rectTransform);
            if (addToScene)
            {
                Engine.AddRoot(this);
            }
        }

        public Transform transform
        {
            get { return rectTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = rectTransform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelfValue)
                    {
                        return false;
                    }
                }
                return !isAsset;
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (wasActive != activeInHierarchy)
            {
                Engine.ActiveChanged(this, !wasActive);
            }
        }

        internal List<Component> GetComponents()
        {
            return components;
        }

        /// <summary>The component of type T; an engine component (a control, an AudioSource...) is added when missing.</summary>
        public T GetComponent<T>() where T : Component
        {
            // Unity returns null for a missing component; this stub instead adds one of any
            // non-abstract engine-assembly type that is neither a Transform nor a MonoBehaviour.
            T found = Lookup<T>();
            if (found == null && CanAdd(typeof(T)))
            {
                found = (T)AddComponent(typeof(T));
            }
            return found;
        }

        internal T Lookup<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return null;
        }

        private static bool CanAdd(Type t)
        {
            return t.Assembly == typeof(GameObject).Assembly && !t.IsAbstract
                && !typeof(Transform).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return rectTransform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            c.OnAttached();
            return c;
        }

        /// <summary>The first T on this object or an active child (depth first); when none, one is added here.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = FindInChildren<T>(rectTransform);
            // Likewise, where Unity returns null when neither this object nor an active child
            // holds T, this stub adds a T to this object.
            if (found == null && CanAdd(typeof(T)))
            {
                found = (T)AddComponent(typeof(T));
            }
            return found;
        }

        private static T FindInChildren<T>(Transform t) where T : Component
        {
            T found = t.gameObject.Lookup<T>();
            for (int i = 0; found == null && i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    found = FindInChildren<T>(child);
                }
            }
            return found;
        }

        /// <summary>Calls the method of that name on every MonoBehaviour of this object, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed)
                {
                    continue;
                }
                MethodInfo m = Messages.Find(c.GetType(), methodName, value == null ? 0 : 1)
                    ?? Messages.Find(c.GetType(), methodName, value == null ? 1 : 0);
                if (m != null)
                {
                    received = true;
                    Messages.Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }

        /// <summary>The first active GameObject of that name (or path of names) in the scene.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.Roots())
            {
                GameObject found = FindActive(root, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeSelf)
            {
                return null;
            }
            // Only the whole name is compared, so a name containing slashes matches only an object
            // named exactly that, unlike Unity, which follows such a path down through children.
            if (go.name == name)
            {
                return go;
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject found = FindActive(go.transform.GetChild(i).gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
