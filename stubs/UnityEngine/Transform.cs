// Stand-in for the Unity engine: Transform and RectTransform, the scene tree (parent, children in
// sibling order) and plain stored position, scale, rotation and size. Find makes a missing child on
// first look-up, since the prefabs that would hold the children are not written.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [EngineState] private Transform parentTransform;
        [EngineState] private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return parentTransform; }
        }

        /// <summary>World position: the sum of the local positions up the tree (rotation and scale are not applied).</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            for (Transform t = newParent; t != null; t = t.parentTransform)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: " + name + " cannot become a child of its own child " + newParent.name);
                    return;
                }
            }
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform == null)
            {
                Engine.RemoveRoot(gameObject);
            }
            AttachTo(newParent, -1);
            if (parentTransform == null && !gameObject.isAsset)
            {
                Engine.AddRoot(gameObject);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                Engine.ActiveChanged(gameObject, !wasActive);
            }
        }

        internal void AttachTo(Transform newParent, int index)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Insert(index < 0 || index > newParent.children.Count ? newParent.children.Count : index, this);
            }
        }

        /// <summary>The child at that name (or path "a/b"); a missing child is created, active, at the end.</summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = current.children.Find(c => c.name == part);
                // Unity's Find returns null for a missing child. Here the child is created and
                // appended to the children list, so later look-ups find the same object.
                if (next == null)
                {
                    next = new GameObject(part, false).transform;
                    next.AttachTo(current, -1);
                }
                current = next;
            }
            return current;
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? Engine.RootIndex(gameObject) : parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null)
            {
                Engine.MoveRoot(gameObject, index);
                return;
            }
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(System.Math.Max(0, System.Math.Min(index, parentTransform.children.Count)), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            // Adds axis times angle to the stored Euler angles, whereas Unity composes a rotation
            // about the axis, so results can differ when more than one axis is turned.
            Vector3 e = localEulerAngles + axis * angle;
            localEulerAngles = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        private static float Wrap(float degrees)
        {
            degrees %= 360f;
            return degrees < 0 ? degrees + 360f : degrees;
        }

        internal virtual void CopyValues(Transform from)
        {
            localPosition = from.localPosition;
            localScale = from.localScale;
            localEulerAngles = from.localEulerAngles;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        internal RectTransform()
        {
        }

        /// <summary>Kept as the x and y of localPosition.</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        internal override void CopyValues(Transform from)
        {
            base.CopyValues(from);
            sizeDelta = ((RectTransform)from).sizeDelta;
        }
    }
}
