/*
 * Transform helpers: copying a local pose, finding the shallowest component of a type, finding a
 * descendant by name, and thin wrappers over local position and Translate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class TransformExtension
{

    /// <summary>
    /// One queue shared by every GetComponentInChildrenBFS call, so calls must not overlap, for
    /// example from several threads.
    /// </summary>
    static Queue<Transform> s_SearchNodeQueue = new Queue<Transform>();

    public static void CopyFrom(this Transform self, Transform from)
    {
        self.localPosition = from.localPosition;
        self.localRotation = from.localRotation;
        self.localScale = from.localScale;
    }

    public static T GetComponentInChildrenBFS<T>(this Transform self) where T : Component
    {
        // Cleared first because an early return leaves unvisited nodes in the queue.
        s_SearchNodeQueue.Clear();
        s_SearchNodeQueue.Enqueue(self);
        while (s_SearchNodeQueue.Count > 0)
        {
            Transform node = s_SearchNodeQueue.Dequeue();
            T t = node.GetComponent<T>();
            // Nodes are visited level by level with self first, so a component on a child wins
            // over one on a grandchild.
            if (t != null) return t;
            for (int i = 0; i < node.childCount; ++i)
            {
                s_SearchNodeQueue.Enqueue(node.GetChild(i));
            }
        }

        return null;
    }

    public static Transform FindRecursive(this Transform self, string name)
    {
        Transform result = null;
        // Covers self and inactive descendants; returns the first name match, or null when none
        // matches.
        Transform[] transforms = self.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transforms.Length; i++)
        {
            if (transforms[i].name.Equals(name))
            {
                result = transforms[i];
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Sets local position, which equals world position only for an object without a parent.
    /// </summary>
    public static void SetPosition(this Transform self, Vector3 pos)
    {
        self.localPosition = pos;
    }
    public static void TranslateEx(this Transform self, Vector3 pos, Space space)
    {
        self.Translate(pos, space);
    }

}
