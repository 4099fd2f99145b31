// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object, with Unity's
// "a destroyed object equals null" rule, Destroy and Instantiate (a deep copy of a GameObject tree).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        // Unity compares engine objects as null once they are destroyed.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Destroys a GameObject (with its children) or a component at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            Engine.DestroyNow(obj);
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return CloneTree(go);
            }
            if (original is Component c)
            {
                GameObject copy = CloneTree(c.gameObject);
                return copy.GetComponents()[c.gameObject.GetComponents().IndexOf(c)];
            }
            throw new ArgumentException(original == null ? "The Object you want to instantiate is null." : "Instantiate: cannot copy " + original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        // Copies the tree under a new root (no parent), then points every reference that led into
        // the original tree at its copy, as Unity does.
        private static GameObject CloneTree(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyObject(original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component c && !(c is Transform))
                {
                    CopyFields(pair.Key, c, map);
                }
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component c)
                {
                    c.OnAttached();
                }
            }
            Engine.AddRoot(copy);
            return copy;
        }

        private static GameObject CopyObject(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, false);
            go.activeSelfValue = original.activeSelf;
            map[original] = go;
            RectTransform from = original.rectTransform, to = go.rectTransform;
            to.CopyValues(from);
            map[from] = to;
            foreach (Component c in original.GetComponents())
            {
                if (c is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.gameObject = go;
                go.GetComponents().Add(clone);
                map[c] = clone;
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                GameObject child = CopyObject(original.transform.GetChild(i).gameObject, map);
                child.transform.AttachTo(to, -1);
            }
            return go;
        }

        // Shallow copy of every field, except the engine's own bookkeeping; UnityEvents start empty
        // (listeners added at run time are not copied by Unity).
        private static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(EngineStateAttribute)) || f.IsInitOnly && typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    object value = f.GetValue(from);
                    if (value is UnityEventBase)
                    {
                        value = Activator.CreateInstance(value.GetType());
                    }
                    else if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        value = mapped;
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }

    /// <summary>Marks a field of the engine's own state that Instantiate does not copy.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class EngineStateAttribute : Attribute
    {
    }
}
