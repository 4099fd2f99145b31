using System.Collections.Generic;
using UnityEngine;

public static class UIUtility
{
    /// <summary>
    /// Component T on the descendant named name, nearest level first. When there is none,
    /// transform.Find(name) is used (the engine stand-in makes the missing child) and GetComponent
    /// adds T when missing.
    /// </summary>
    public static T GetComponentByChild<T>(this Transform transform, string name) where T : Component
    {
        Transform child = FindDeep(transform, name);
        if (child == null)
        {
            child = transform.Find(name);
        }
        return child == null ? null : child.GetComponent<T>();
    }

    private static Transform FindDeep(Transform root, string name)
    {
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(root);
        while (queue.Count > 0)
        {
            Transform parent = queue.Dequeue();
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }
                queue.Enqueue(child);
            }
        }
        return null;
    }
}
