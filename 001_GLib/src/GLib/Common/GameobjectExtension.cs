/*
 * Extension method on GameObject that returns an existing component of type T or adds one.
 */
using UnityEngine;

namespace GLib.Common
{
    public static class GameobjectExtension
    {
        /// <summary>
        /// 静态方法判断添加组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tempGame"></param>
        /// <returns></returns>
        public static T GetOrAddComponent<T>(this GameObject tempGame) where T : Component
        {
            var cp = tempGame.GetComponent<T>();
            // GetComponent returns null when no T is attached, and only then is a new one added.
            // Repeated calls therefore return the same instance instead of stacking duplicates.
            if (cp == null)
                cp = tempGame.AddComponent<T>();
            return cp;
        }
    }
}
